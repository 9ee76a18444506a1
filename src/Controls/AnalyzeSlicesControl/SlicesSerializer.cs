/*
 * Keeps one serialized snapshot of a slice data model per symbol and saves the whole set to a
 * binary file. UpdateMap stores the model's current state under a symbol. UpdateSlices loads that
 * state back into the model, or resets the model when nothing is stored. Deserialize has to run
 * before UpdateSlices for saved state to be used.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AnalyzerInterface;

namespace EvleLin.Controls.AnalyzeSlicesControl
{
  public class SlicesSerializer
  {
    /// <summary>
    /// Keyed by symbol; each value holds the bytes the model wrote through ToStream.
    /// </summary>
    private Dictionary<string, byte[]> map;
    private string _serializationFile;
    private ISliceControlDataModel SlicesModel;

    #region Initialization

    public SlicesSerializer(string serializationPath, ISliceControlDataModel gh)
    {
      _serializationFile = serializationPath;
      SlicesModel = gh;

      map = new Dictionary<string, byte[]>();
    }

    #endregion Initialization

    #region Serialize / Deserialize

    public void Serialize()
    {
      if (string.IsNullOrEmpty(_serializationFile))
        return;

      try
      {
        var pth = Path.GetDirectoryName(_serializationFile);
        if (!Directory.Exists(pth))
          Directory.CreateDirectory(pth);

        // FileMode.Create truncates any existing file, so it holds only the current map.
        using (Stream fStream = new FileStream(_serializationFile, FileMode.Create))
        using (var writer = new BinaryWriter(fStream))
        {
          // Layout: the entry count, then for each entry a length-prefixed string key, an int byte
          // count and the bytes. Deserialize reads them in this same order.
          writer.Write(map.Count);
          foreach (var entry in map)
          {
            // A null value is written as zero bytes, so the length prefix still matches what
            // follows.
            var data = entry.Value ?? new byte[0];
            writer.Write(entry.Key);
            writer.Write(data.Length);
            writer.Write(data);
          }
        }
      }
      catch (Exception ex)
      {
        LogHelper.For(this).Error("Exception serializing graph slices", ex);
      }
    }

    public void Deserialize()
    {
      if (string.IsNullOrEmpty(_serializationFile))
        return;

      if (!File.Exists(_serializationFile))
        return;

      try
      {
        using (Stream fStream = new FileStream(_serializationFile, FileMode.Open))
        using (var reader = new BinaryReader(fStream))
        {
          var count = reader.ReadInt32();
          var loaded = new Dictionary<string, byte[]>();
          for (var i = 0; i < count; i++)
          {
            var key = reader.ReadString();
            var length = reader.ReadInt32();
            loaded[key] = reader.ReadBytes(length);
          }
          // The map is swapped only after every entry is read, so a truncated file throws first
          // and keeps the previous map.
          map = loaded;
        }
      }
      catch (Exception ex)
      {
        LogHelper.For(this).Error("Exception deserializing graph slices", ex);
      }
    }

    #endregion Serialize / Deserialize

    #region Slices

    public void UpdateMap(string symbol)
    {
      if (string.IsNullOrEmpty(symbol))
        return;

      var ms = new MemoryStream();
      SlicesModel.ToStream(ms);

      map[symbol] = ms.ToArray();
    }

    public void UpdateSlices(string symbol)
    {
      if (string.IsNullOrEmpty(symbol))
        return;

      // An unknown symbol resets the model rather than leaving the previous symbol's slices in
      // place.
      if (map.ContainsKey(symbol))
        SlicesModel.FromStream(new MemoryStream(map[symbol]));
      else
        SlicesModel.ResetToDefault();
    }

    #endregion Slices 
  }
}

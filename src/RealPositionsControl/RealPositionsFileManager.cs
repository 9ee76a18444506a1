/*
 * Loads and saves real-position data as XML, keyed by an FDCN value and a simulation flag. Reads
 * prefer a per-FDCN file in a RealPositions subfolder next to the configured file. If that file is
 * absent, they fall back to the configured shared file and prune other FDCNs' real positions.
 * Saves always write the per-FDCN file, so after one save later reads use it instead of the shared
 * file.
 */
namespace EvleLin.Controls.RealPositionsControl
{
    using AnalyzerInterface;
    using System.IO;
    using System.Linq;
    using System.Data;
    using OXDoc;

    public class RealPositionsFileManager
    {
        private string file;
        private const string InvalidFDCNFilterString = "---------";

        public RealPositionsFileManager(string rpfile)
        {
            this.file = rpfile;
        }

        /// <summary>
        /// Returns false when neither the per-FDCN file nor the shared file exists; otherwise the
        /// XML is read into the caller's dataset and true is returned.
        /// </summary>
        public bool ReadPositions(string FDCN, bool isSimEnvironment, PositionsControlDataSet ds)
        {
            string fdcnFile = this.BuildFdcnFileName(this.file, FDCN, isSimEnvironment);
            if (File.Exists(fdcnFile))
            {
                LogHelper.For(this).Info(string.Format("Reading Real Positions file {0}...", fdcnFile));
                ds.ReadXml(fdcnFile);
                return true;
            }

            if (File.Exists(this.file))
            {
                LogHelper.For(this).Info(string.Format("Reading Real Positions file {0}...", this.file));
                ds.ReadXml(this.file);

                // make sure we don't use the same SA file for multiple FDCNs... delete all spreads which aren't ours
                DeleteOtherSpreads(ds, FDCN, isSimEnvironment);
                return true;
            }

            return false;
        }
        
        public bool SavePositions(string FDCN, bool isSimEnvironment, PositionsControlDataSet ds)
        {
            // Commits pending edits first, so rows marked deleted are dropped before the views
            // below copy the current rows.
            ds.AcceptChanges();
            string fdcnDir = GetFdcnFileDir(this.file);

            if (!Directory.Exists(fdcnDir))
                Directory.CreateDirectory(fdcnDir);

            string fdcnFile = this.BuildFdcnFileName(this.file, FDCN, isSimEnvironment);
            LogHelper.For(this).Info(string.Format("Saving Real Positions file {0}...", fdcnFile));

            // Only the Positions and Legs tables are copied into the written dataset; other tables
            // in the dataset are not saved.
            DataSet fdcnDataset = new DataSet(ds.DataSetName);

            var positionDataView = new DataView(ds.Positions);
            var legsDataView = new DataView(ds.Legs);

            fdcnDataset.Tables.Add(positionDataView.ToTable());
            fdcnDataset.Tables.Add(legsDataView.ToTable());
            fdcnDataset.WriteXml(fdcnFile);
            return true;
        }

        private void RenameOldFile()
        {
            if (File.Exists(this.file))
                File.Move(this.file, this.file + ".old");
        }

        private string GetFdcnFileDir(string file)
        {
            return Path.Combine(Path.GetDirectoryName(file), "RealPositions");
        }

        /// <summary>
        /// Example: file "C:\data\rp.xml", FDCN "ABC", simulation true gives
        /// "C:\data\RealPositions\rp.ABC.1.xml".
        /// </summary>
        private string BuildFdcnFileName(string file, string FDCN, bool isSimEnvironment)
        {
            string fdcnFileDir = GetFdcnFileDir(file);
            string ext = Path.GetExtension(file);
            string filename = string.Format("{0}.{1}.{2}{3}",
                                Path.GetFileNameWithoutExtension(file),
                                FDCN,
                                isSimEnvironment ? 1 : 0,
                                ext);
            return Path.Combine(fdcnFileDir, filename);
        }

        /// <summary>
        /// Rows not recognised as real positions are kept whatever their key. The matches are
        /// materialised with ToList before deleting so the table isn't changed while being
        /// enumerated, and AcceptChanges then removes the deleted rows.
        /// </summary>
        private void DeleteOtherSpreads(PositionsControlDataSet ds, string FDCN, bool isSimEnvironment)
        {
            string FDCNKey = GetFDCNKey(FDCN, isSimEnvironment);
            ds.Positions
                .Where(r => RealPositionsControlHelper.IsRealPosition(r) && r.FDCNKey != FDCNKey)
                .ToList()
                .ForEach(r => r.Delete());
            ds.AcceptChanges();
        }

        private string GetFDCNKey(string FDCN, bool isSimEnvironment)
        {
            // A null or empty FDCN yields the fixed filter string, so every real position whose
            // key differs from it is deleted.
            if(string.IsNullOrEmpty(FDCN))
            {
                return InvalidFDCNFilterString;
            }

            // Example: "ABC" outside simulation gives "ABC:0".
            return string.Format("{0}:{1}", FDCN, isSimEnvironment ? 1 : 0);
        }
    }
}

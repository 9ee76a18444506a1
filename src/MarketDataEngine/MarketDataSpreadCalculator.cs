using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AnalyzerInterface;

namespace MarketDataEngine
{
    public delegate void DataTickEventHandler(DataTickEventArgs e);
    public delegate void BatchEventHandler(object sender, bool begin);

    /// <summary>
    /// The values of one spread that changed: Tag is its SpreadID.
    /// </summary>
    public class DataTickEventArgs : EventArgs
    {
        public DataTickEventArgs(object tag, List<NVP> values)
        {
            Tag = tag;
            Values = values;
        }

        public object Tag { get; private set; }
        public List<NVP> Values { get; private set; }
    }

    public interface ISpreadWithValues
    {
        ISpread Spread { get; }
    }

    public enum CalculatorCategory
    {
        Default
    }

    /// <summary>
    /// Computes the active fields of the spreads it holds from their legs' instruments and sends
    /// the values that changed (SpreadTick, on the UI thread): at Start, on every tick of its timer
    /// while started, and at each Refresh. A quote the host sets on an instrument is seen on the next one.
    /// </summary>
    public class MarketDataSpreadCalculator
    {
        private class SpreadWithValues : ISpreadWithValues
        {
            public SpreadWithValues(ISpread spread)
            {
                Spread = spread;
                Values = new Dictionary<string, object>();
            }

            public ISpread Spread { get; private set; }
            /// <summary>the values last sent, by field</summary>
            public Dictionary<string, object> Values { get; private set; }
        }

        private readonly Dictionary<int, SpreadWithValues> _spreads = new Dictionary<int, SpreadWithValues>();
        private readonly List<HandlerBase> _handlers = SpreadFieldHandler.CreateHandlers();
        private readonly List<SpreadFieldHandler> _activeHandlers = new List<SpreadFieldHandler>();
        private readonly IVolatilityStrategy _volatilityStrategy;
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private string _handlersFile;

        /// <param name="start">start ticking at once</param>
        /// <param name="volatilityStrategy">the volatility the greeks are computed at; null: the legs' own implied volatility</param>
        public MarketDataSpreadCalculator(bool start, IVolatilityStrategy volatilityStrategy = null)
        {
            Engine = new Engine();
            _volatilityStrategy = volatilityStrategy;
            if (volatilityStrategy != null)
                volatilityStrategy.DataChanged += sender => Refresh(false);
            _timer.Tick += (sender, e) => Refresh(false);
            if (start)
                Start();
        }

        public event DataTickEventHandler SpreadTick;
        public event DataTickEventHandler SpreadTickAsync;
        public event BatchEventHandler OnBatch;

        /// <summary>the option model (and its interest rate); the host may share one with the volatility strategies</summary>
        public Engine Engine { get; set; }

        public List<HandlerBase> Handlers
        {
            get { return _handlers; }
        }

        /// <summary>
        /// The file Serialize keeps the handlers' overrides in; setting it puts back those it holds.
        /// </summary>
        public string HandlersFile
        {
            get { return _handlersFile; }
            set
            {
                _handlersFile = value;
                if (File.Exists(value))
                    RestoreHandlers(value);
            }
        }

        #region Spreads

        /// <summary>adds (or replaces) the spread with this SpreadID</summary>
        public void AddSpread(ISpread s)
        {
            _spreads[s.SpreadID] = new SpreadWithValues(s);
        }

        public void RemoveSpread(int spreadId)
        {
            _spreads.Remove(spreadId);
        }

        public void RemoveAllSpreads()
        {
            _spreads.Clear();
        }

        /// <summary>the spread with this SpreadID, or null</summary>
        public ISpreadWithValues GetSpread(int spreadId)
        {
            SpreadWithValues spread;
            return _spreads.TryGetValue(spreadId, out spread) ? spread : null;
        }

        public ICollection GetSpreads()
        {
            return _spreads.Values;
        }

        #endregion

        #region Fields

        /// <summary>computes the field (or stops); names without a handler are ignored</summary>
        public void ActivateField(string fieldName, bool active)
        {
            var handler = GetIndicator(fieldName) as SpreadFieldHandler;
            if (handler == null || active == _activeHandlers.Contains(handler))
                return;
            if (active)
            {
                _activeHandlers.Add(handler);
                return;
            }
            _activeHandlers.Remove(handler);
            foreach (SpreadWithValues spread in _spreads.Values)
                spread.Values.Remove(fieldName);
        }

        public List<Tuple<string, HandlerBase>> GetActiveFields()
        {
            return _activeHandlers.Select(h => Tuple.Create(h.FieldName, (HandlerBase)h)).ToList();
        }

        public HandlerBase GetIndicator(string fieldName)
        {
            return _handlers.Find(h => h.FieldName == fieldName);
        }

        public string GetCaption(string fieldName)
        {
            HandlerBase handler = GetIndicator(fieldName);
            return handler == null ? null : handler.Caption;
        }

        #endregion

        #region Ticks

        public void Start()
        {
            Refresh(false);
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        /// <summary>
        /// Computes the active fields of every spread and sends those that changed (all of them when all
        /// is set), one SpreadTick per spread, between OnBatch(true) and OnBatch(false).
        /// </summary>
        public void Refresh(bool all)
        {
            var ticks = new List<DataTickEventArgs>();
            foreach (SpreadWithValues spread in _spreads.Values)
            {
                var values = new SpreadValues(spread.Spread, Engine.CoreCalculator, _volatilityStrategy);
                var changed = new List<NVP>();
                foreach (SpreadFieldHandler handler in _activeHandlers)
                {
                    NVP nvp = handler.Calculate(values);
                    object previous;
                    if (all || !spread.Values.TryGetValue(nvp.Field, out previous) || !Equals(previous, nvp.Value))
                        changed.Add(nvp);
                    spread.Values[nvp.Field] = nvp.Value;
                }
                if (changed.Count > 0)
                    ticks.Add(new DataTickEventArgs(spread.Spread.SpreadID, changed));
            }
            if (ticks.Count == 0)
                return;

            if (OnBatch != null)
                OnBatch(this, true);
            foreach (DataTickEventArgs e in ticks)
            {
                if (SpreadTickAsync != null)
                    SpreadTickAsync(e);
                if (SpreadTick != null)
                    SpreadTick(e);
            }
            if (OnBatch != null)
                OnBatch(this, false);
        }

        #endregion

        #region Handlers file

        /// <summary>keeps the handlers' overrides (captions, colours) in HandlersFile</summary>
        public void Serialize()
        {
            if (string.IsNullOrEmpty(HandlersFile))
                return;
            Dictionary<string, object>[] overrides = _handlers.Where(h => h.Overrides.Count > 0)
                .Select(h => (Dictionary<string, object>)h.Overrides).ToArray();
            using (FileStream stream = File.Create(HandlersFile))
            {
                new BinaryFormatter().Serialize(stream, overrides);
            }
        }

        private void RestoreHandlers(string file)
        {
            try
            {
                Dictionary<string, object>[] overrides;
                using (FileStream stream = File.OpenRead(file))
                {
                    overrides = (Dictionary<string, object>[])new BinaryFormatter { Binder = new OverridesBinder() }.Deserialize(stream);
                }
                foreach (Dictionary<string, object> d in overrides)
                {
                    HandlerBase handler = GetIndicator((string)d["FieldName"]);
                    if (handler == null)
                        continue;
                    foreach (var kv in d)
                    {
                        handler.Overrides[kv.Key] = kv.Value;
                        handler.PropertyUpdated(kv.Key);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.For(this).Error("Exception restoring the fields from " + file, e);
            }
        }

        #endregion
    }
}

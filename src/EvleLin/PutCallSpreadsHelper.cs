/*
 * Groups the option legs of a put/call spread pair by their distinct expiration dates and their
 * distinct strikes, and returns container objects that can label a grid group, be compared, and be
 * written to or read from XML. The extension methods walk the put legs and then the call legs,
 * skip rows that are not options, and pass the de-duplicated values to a new container through
 * Add. Each Add rebuilds both a display name and a numeric sum, and equality and hashing start
 * from that sum. ExpirationsContainer also takes group-row colors from the grid view and formats
 * its name from an instrument taken from the legs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnalyzerInterface;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml;
using System.Xml.Serialization;

namespace EvleLin
{
    public static class PutCallSpreadsHelper
    {
        /// <summary>
        /// Builds the expiration group for a spread pair; a date shared by several legs appears
        /// only once, in the order it was first met.
        /// </summary>
        public static ExpirationsContainer GetExpirations(this IPutCallSpreads pcs, GridView view)
        {
            ExpirationsContainer tmp = new ExpirationsContainer(view);
            List<DateTime> lst = new List<DateTime>();
            foreach (ISpreadLeg leg in pcs.Put.Legs)
            {
                if (InstrumentHelper.IsOption(leg.DataRow))
                {
                    IInstrument instrument = leg.DataRow as IInstrument;
                    lst.Add(instrument.Expiration.Value);
                    // Every put option overwrites Info, so Info ends up as the last put option;
                    // the call loop fills Info only when no put leg was an option.
                    tmp.Info = instrument;
                }
            }

            foreach (ISpreadLeg leg in pcs.Call.Legs)
            {
                if (InstrumentHelper.IsOption(leg.DataRow))
                {
                    lst.Add(leg.DataRow.Expiration.Value);
                    if (tmp.Info == null)
                        tmp.Info = leg.DataRow as IInstrument;
                }
            }
            // Info is set before this Add because Add builds the name from Info's type, expiry
            // type and contract size.
            tmp.Add(lst.Distinct());
            return tmp;
        }

        /// <summary>
        /// Collects the distinct strikes of all option legs on both sides, for example put strikes
        /// 100 and 110 and call strike 110 give the strikes 100 and 110.
        /// </summary>
        public static StrikesContainer GetStrikes(this IPutCallSpreads pcs)
        {
            List<double> lst = new List<double>();
            foreach (ISpreadLeg leg in pcs.Put.Legs)
            {
                if (InstrumentHelper.IsOption(leg.DataRow))
                {
                    lst.Add(leg.DataRow.Strike.Value);
                }
            }

            foreach (ISpreadLeg leg in pcs.Call.Legs)
            {
                if (InstrumentHelper.IsOption(leg.DataRow))
                {
                    lst.Add(leg.DataRow.Strike.Value);
                }
            }
            StrikesContainer tmp = new StrikesContainer(pcs);
            tmp.Add(lst.Distinct());
            return tmp;

        }


    }

    public class ExpirationsContainer : IComparable, IXmlSerializable
    {
        private string name;
        private List<DateTime> lst;
        /// <summary>
        /// Sum of the dates' OLE Automation values, rebuilt on every Add and used first for
        /// ordering, equality and hashing.
        /// </summary>
        private double sum;
        public IInstrument Info { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue, so the first ToString call always rebuilds the name.
        /// </summary>
        private DateTime dtLastFormatTime;
        private DevExpress.XtraGrid.Views.Grid.GridView view;

        public ExpirationsContainer(GridView view)
        {
            this.view = view;

            // The group-row colors are copied once, when the container is built.
            _foreColor = view.PaintAppearance.GroupRow.ForeColor;
            _backColor = view.PaintAppearance.GroupRow.BackColor;
            lst = new List<DateTime>();
        }

        #region IXmlSerializable Members
        System.Drawing.Color _foreColor;
        System.Drawing.Color _backColor;

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Dates");
            foreach (DateTime dt in lst)
            {
                // Dates are written with DateTime.ToString and read back with DateTime.Parse, so
                // both sides depend on the current culture's date format.
                writer.WriteElementString("item", dt.ToString());
            }
            writer.WriteEndElement();

        }

        public void ReadXml(XmlReader reader)
        {
            lst.Clear();
            // Read steps past the current node so that ReadStartElement can consume the Dates
            // element; items are then read until the closing element.
            reader.Read();
            reader.ReadStartElement("Dates");
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Each item goes through Add, so the name and sum are rebuilt after every date.
                Add(DateTime.Parse(reader.ReadElementString("item")));
            }
            reader.ReadEndElement();

        }
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
        #region IComparable Members
        public int CompareTo(object obj)
        {
            ExpirationsContainer ec = obj as ExpirationsContainer;
            if (ec == null)
                throw new ArgumentException("Object is not an ExpirationsContainer");
            // Orders first by date sum, then by contract size, deliverable, expiry type and expiry
            // style of Info; both containers need a non-null Info to get past a tie on the sum.
            int ret = this.sum.CompareTo(ec.sum);
            if (ret != 0) return ret;

            ret = Info.ContractSize.Value.CompareTo(ec.Info.ContractSize.Value);
            if (ret != 0) return ret;
            ret = Info.Deliverable.Value.CompareTo(ec.Info.Deliverable.Value);
            if (ret != 0) return ret;
            ret = Info.ExpirType.Value.CompareTo(ec.Info.ExpirType.Value);
            if (ret != 0) return ret;
            ret = Info.ExpirStyle.Value.CompareTo(ec.Info.ExpirStyle.Value);
            if (ret != 0) return ret;
            return 0;
        }
        #endregion

        public void Add(DateTime expiration)
        {
            lst.Add(expiration);
            buildname();
            buildsum();
        }
        public void Add(IEnumerable<DateTime> e)
        {
            lst.AddRange(e);
            buildname();
            buildsum();
        }
        public List<DateTime> Get()
        {
            return lst;
        }
        public override string ToString()
        {
            // Rebuilding refreshes the days-left count, which depends on the current time, at most
            // once a minute.
            if ((DateTime.Now - dtLastFormatTime).TotalSeconds > 60) //update the name if the last update was more than one minute ago
            {
                buildname();
                dtLastFormatTime = DateTime.Now;
            }
            return name;
        }

        public override bool Equals(object obj)
        {
            ExpirationsContainer tmp = obj as ExpirationsContainer;
            if (tmp == null)
            {
                return false;
            }
            // Two containers are equal when CompareTo finds no difference in date sum or in the
            // compared Info fields.
            return (CompareTo(tmp) == 0);
        }
        public override int GetHashCode()
        {
            // Only the sum is hashed, so containers that are equal through CompareTo always share
            // a hash code.
            return sum.GetHashCode();
        }

        private void buildsum()
        {
            sum = 0.0;
            foreach (DateTime d in lst)
            {
                // A date's OA value is the day count as a double, for example dates with values
                // 45000 and 45030 give a sum of 90030, whatever order they were added in.
                sum += d.ToOADate();
            }
        }
        private void buildname()
        {
            name = "";
            // Future options get the underlying symbol and the root in brackets ahead of the
            // dates.
            if (InstrumentHelper.IsFutureOption(Info.Type.Value))
            {
                name+= Info.UnderlyingSymbol.Value + "  ";
                name += "["+Info.Root.Value+ "]  ";
            }
            int cnt = 0;
            name+="   ";
            foreach (DateTime d in lst)
            {
                if (cnt++ > 0)
                    name += " / ";
                name+= d.ToString(Constants.ExpirationFormat);
            }
            // The days-left label appears only when the group holds exactly one expiration.
            if (lst.Count == 1)
            {
                string daysLeftDesc = string.Format("\t({0}d)\t", InstrumentHelper.DaysLeft(Info));
                name += daysLeftDesc;
            }
            // EOM, weekly and serial expiries add the expiry type's description; other types add
            // just a space.
            switch (Info.ExpirType.Value)
            {
                
                case ExpiryType.EOM:
                case ExpiryType.Weekly:
                case ExpiryType.Serial:
                    name = name + " " + Enums.GetDescription(Info.ExpirType.Value) + " "; break;
                default:

                    name += " ";
                    break;
            }
            // A standard option is labelled only when its contract size is not 100, for example a
            // size of 10 gives an OrangeRed "10" tag, with the mini resource text added when
            // IsMini is true.
            if (StandardOption)
            {
                if (Info.ContractSize.Value != 100)
                {
                    if (InstrumentHelper.IsMini(Info))
                        name += string.Format(" [<color={0}>{1}-{2}</color>] ", System.Drawing.Color.OrangeRed.Name, Info.ContractSize.Value, Properties.Resources.mini);
                    else
                        name += string.Format(" [<color={0}>{1}</color>] ", System.Drawing.Color.OrangeRed.Name, Info.ContractSize.Value);
                }
            }
            
            else
            {
                if (InstrumentHelper.IsMini(Info))
                    name += string.Format(" [<color={0}>{1}-{2}</color>] ", System.Drawing.Color.OrangeRed.Name, Info.ContractSize.Value, Properties.Resources.mini);
                else //always want to see this label for nonstandard
                    name += string.Format(" [<color={0}>{1}-{2}</color>] ", System.Drawing.Color.OrangeRed.Name, Info.ContractSize.Value, Properties.Resources.NonStandard);
            }
        }

        public bool StandardOption
        {
            get { return InstrumentHelper.IsStandardOption(Info); }
        }
    }

    public class StrikesContainer : IComparable, IXmlSerializable
    {
        private string name;
        private List<double> lst;
        private double sum;
        /// <summary>
        /// Keeps the spread pair the strikes were collected from.
        /// </summary>
        public readonly IPutCallSpreads PutCallSpread;
        #region IXmlSerializable Members

        public void WriteXml(XmlWriter writer)
        {
            // Strikes are written under an element named expirations, and ReadXml expects the same
            // name.
            writer.WriteStartElement("expirations");
            foreach (double dt in lst)
            {
                writer.WriteElementString("item", dt.ToString());
            }
            writer.WriteEndElement();

        }

        public void ReadXml(XmlReader reader)
        {
            lst.Clear();
            reader.Read();
            reader.ReadStartElement("expirations");
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Each parsed strike goes through Add, so the name and sum are rebuilt after each
                // one.
                Add(double.Parse(reader.ReadElementString("item")));
            }
            reader.ReadEndElement();

        }
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        #endregion

        public StrikesContainer(IPutCallSpreads pcs)
        {
            lst = new List<double>();
            PutCallSpread = pcs;
        }
        #region IComparable Members
        public int CompareTo(object obj)
        {
            return 0;
        }
        #endregion
        public void Add(double expiration)
        {
            lst.Add(expiration);
            buildname();
            buildsum();
        }
        public void Add(IEnumerable<double> e)
        {
            lst.AddRange(e);
            buildname();
            buildsum();
        }
        private void buildsum()
        {
            // The sum is the plain total of the strikes, for example 100 and 110 give 210.
            sum = 0.0;
            foreach (double d in lst)
            {
                sum += d;
            }
        }
        public List<double> Get()
        {
            return lst;
        }
        public override string ToString()
        {
            return name;
        }

        public override bool Equals(object obj)
        {
            StrikesContainer tmp = obj as StrikesContainer;
            if (tmp == null)
            {
                return false;
            }
            // Equality uses only the strike sum, so the same strikes in any order compare equal.
            return (this.sum == tmp.sum);
        }
        public override int GetHashCode()
        {
            return sum.GetHashCode();
        }
        private void buildname()
        {
            name = "";
            int cnt = 0;
            foreach (double d in lst)
            {
                if (cnt++ > 0)
                    name += " / ";
                // The name lists strikes in insertion order, separated by " / ", for example "100
                // / 110".
                name += d.ToString();
            }
        }
    }
}

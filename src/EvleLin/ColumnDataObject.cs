using System;
using System.Collections.Generic;
using AnalyzerInterface;
namespace EvleLin
{

    public class ColumnDataObject
    {

        private string _caption;
        private string _FieldName;
        private HandlerBase _analysisTechnique;

        public ColumnDataObject() { }
        public ColumnDataObject(string field, string caption, HandlerBase at)
        {
            FieldName = field;
            _caption = caption;
            _analysisTechnique = at;
        }

        public String Caption
        {
            get
            {
                if (AnalysisTechnique != null)
                    return AnalysisTechnique.Caption;
                else return _caption;
            }
        }


        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }


        public HandlerBase AnalysisTechnique
        {
            get { return _analysisTechnique; }
            set { _analysisTechnique = value; }
        }

        public override string ToString()
        {
            return Caption;
        }

        public override int GetHashCode()
        {
            return this.Caption.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            ColumnDataObject o = obj as ColumnDataObject;
            if (o == null) return false;
            return (this.Caption.Equals(o.Caption));
        }
    }

    class CdoFieldAndCaptionEqualityComparer : IEqualityComparer<ColumnDataObject>
    {
        public bool Equals(ColumnDataObject x, ColumnDataObject y)
        {
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null. 
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            //Check whether the properties are equal. 
            return x.Caption == y.Caption && x.FieldName == y.FieldName;
        }

        // If Equals() returns true for a pair of objects  
        // then GetHashCode() must return the same value for these objects. 
        public int GetHashCode(ColumnDataObject cdo)
        {
            //Check whether the object is null 
            if (Object.ReferenceEquals(cdo, null)) return 0;

            //Get hash code for the FieldName field. 
            int hashFieldName = cdo.FieldName.GetHashCode();

            //Get hash code for the Caption field. 
            int hashCaption = cdo.Caption.GetHashCode();

            //Calculate the hash code for the cdo. 
            return hashFieldName ^ hashCaption;
        }

    }
}

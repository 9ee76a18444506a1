namespace AnalyzerInterface.Utils
{
    /// <summary>
    /// A named field seen without its value type.
    /// </summary>
    public interface INamedField
    {
        bool Empty { get; }
    }

    /// <summary>
    /// A named field of an instrument: its value, and whether it has one yet.
    /// </summary>
    public class Field<T> : INamedField
    {
        private T _value;

        public Field()
        {
            Empty = true;
        }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Empty = false;
            }
        }

        public bool Empty { get; private set; }
    }
}

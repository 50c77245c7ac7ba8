/*
 * Base for data contracts whose table key is built on first read by the subclass's KeyGenerator
 * and then cached. A null result is not cached, so generation repeats on the next read.
 */
using System.Runtime.Serialization;

namespace DatabaseClient.Contracts.Attributes
{
    [DataContract]
    public abstract class DataContractWithKeyField<T> where T : class
    {
        private T _keyValue;

        protected abstract T KeyGenerator();

        [TableKey]
        public T KeyFieldForTable
        {
            get
            {
                if (_keyValue == null)
                {
                    _keyValue = KeyGenerator();
                }
                return _keyValue;
            }
        }
    }
}

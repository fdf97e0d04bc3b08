/*
 * Pairs a key with a value in read-write properties, set at construction or afterwards.
 */
namespace draftmng
{
    // XmlSerializerで保存できるキーと値の組（KeyValuePairは保存できないため）
    public class KeyAndValue<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances.
        /// </summary>
        public KeyAndValue() { }

        public KeyAndValue(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}

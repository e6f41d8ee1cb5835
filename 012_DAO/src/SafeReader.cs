/*
 * Wraps a SqlDataReader and reads its columns in order through an internal position. The position
 * moves forward by one on every read, whether the column held a value or was NULL. Calls must
 * therefore follow the SELECT column order.
 */
using System;
using System.Data.SqlClient;

namespace DAO
{
    public class SafeReader
    {
        private readonly SqlDataReader _reader;
        private int _i;

        public SafeReader(SqlDataReader reader)
        {
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
            _i = 0;
        }

        public int Index => _i;

        /// <summary>
        /// Example: at Index 2 with a NULL column, this returns defaultValue and Index becomes 3.
        /// When the column is not NULL, getter receives 2 and Index still becomes 3.
        /// </summary>
        public T GetOrDefault<T>(Func<int, T> getter, T defaultValue)
        {
            if (_reader.IsDBNull(_i))
            {
                _i++;
                return defaultValue;
            }
            return getter(_i++);
        }

        public int GetInt32OrZero() => GetOrDefault(i => _reader.GetInt32(i), 0);
        public decimal GetDecimalOrZero() => GetOrDefault(i => _reader.GetDecimal(i), 0m);
        public string GetStringOrEmpty() => GetOrDefault(i => _reader.GetString(i), string.Empty);

        public string GetStringOr(string def) => GetOrDefault(i => _reader.GetString(i), def);

        public DateTime? GetDateTimeOrNull()
            => GetOrDefault(i => (DateTime?)_reader.GetDateTime(i), null);
    }
}

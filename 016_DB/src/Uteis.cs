/*
 * Turns each row of an open SqlDataReader into a new T, copying each listed column into the public
 * property of the same name. Column values are read with the typed getter that matches the
 * column's CLR type and set by reflection. The caller keeps ownership of the reader, and this
 * method advances it to its end.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace DB
{
    public class Uteis
    {
        ///<summary>
        ///Finção generica para capturar o resultado e atribuir ao objeto indicado.
        ///Exemplo de uso:
        ///Uteis.BuscarResultados<Conta>(readerResult, campos)
        ///</summary>
        public static List<T> BuscarResultados<T>(SqlDataReader reader, List<string> camposRetorno) where T : new()
        {
            List<T> tmp = new List<T>();
            // Each Read moves to the next row, so the reader cannot be read again after this loop.
            while (reader.Read())
            {
                T obj = new T();

                // Each requested name is used both as the column name and as the property name.
                foreach (string item in camposRetorno)
                {
                    int ordinal = reader.GetOrdinal(item);

                    // A NULL column is skipped, so the property keeps whatever value T's
                    // constructor gave it.
                    if (ordinal != -1 && !reader.IsDBNull(ordinal))
                    {
                        Type dataType = reader.GetFieldType(ordinal);
                        // Columns with no public property of the same name on T are silently
                        // ignored.
                        PropertyInfo property = obj.GetType().GetProperty(item);

                        if (property != null)
                        {
                            // The property's type must match the column type exactly, because
                            // SetValue throws for an int column set into a long property, for
                            // example.
                            if (dataType == typeof(int))
                            {
                                property.SetValue(obj, reader.GetInt32(ordinal));
                            }
                            else if (dataType == typeof(string))
                            {
                                property.SetValue(obj, reader.GetString(ordinal));
                            }
                            else if (dataType == typeof(DateTime))
                            {
                                property.SetValue(obj, reader.GetDateTime(ordinal));
                            }
                            else if (dataType == typeof(bool))
                            {
                                property.SetValue(obj, reader.GetBoolean(ordinal));
                            }
                            else if (dataType == typeof(double))
                            {
                                property.SetValue(obj, reader.GetDouble(ordinal));
                            }
                            else if (dataType == typeof(decimal))
                            {
                                property.SetValue(obj, reader.GetDecimal(ordinal));
                            }
                            else if (dataType == typeof(float))
                            {
                                property.SetValue(obj, reader.GetFloat(ordinal));
                            }
                            else if (dataType == typeof(byte))
                            {
                                property.SetValue(obj, reader.GetByte(ordinal));
                            }
                            else if (dataType == typeof(byte[]))
                            {
                                // Calling GetBytes with a null buffer returns the field's total
                                // length, which sizes the array for the second call.
                                byte[] data = new byte[reader.GetBytes(ordinal, 0, null, 0, int.MaxValue)];

                                reader.GetBytes(ordinal, 0, data, 0, data.Length);

                                property.SetValue(obj, data);
                            }
                            else
                            {
                                // This is reached only for non-null columns that have a matching
                                // property.
                                throw new InvalidOperationException($"ERRO: Tipo de dado '{dataType.Name}' não suportado.");
                            }
                        }
                    }
                }
                tmp.Add(obj);
            }
            // The list is empty when the reader has no rows.
            return tmp;
        }
    }
}

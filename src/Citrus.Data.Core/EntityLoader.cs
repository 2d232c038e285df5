/*
 * Builds lists of entity objects from a DataSet by reflection. Load<T> walks table 0, and for each
 * row it creates an entity and fills every property listed for its type. Each property gets either
 * a column value or, if it is marked DataTable, the rows of the next table that match the current
 * row. EntityInspector.EntityProvider must be set and must hold every type to be loaded, since the
 * property lists come only from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Citrus.Data.Core {
    public enum DataTableSource {
        NextTable
    }

    public class DataColumnAttribute : Attribute {
        public DataColumnAttribute(string name) {
            Name = name;
        }

        public string Name { get; }
    }

    public class DataTableAttribute : Attribute {
        public DataTableAttribute(DataTableSource source) {
        }
    }

    public class DataConverterAttribute : Attribute {
        public DataConverterAttribute(Type converterType) {
            ConverterType = converterType;
        }

        public Type ConverterType { get; }
    }

    public abstract class DataConverterBase<TEntity, TData> {
        public abstract TEntity GetEntity(TData entityData);

        public abstract TData GetEntityData(TEntity entity);
    }

    public class CachedEntityDefinitionProvider {
        public Dictionary<Type, PropertyInfo[]> Definitions { get; } = new Dictionary<Type, PropertyInfo[]>();

        public void AddEntityType(Type entityType) {
            Definitions[entityType] = entityType.GetProperties();
        }
    }

    public static class EntityInspector {
        public static CachedEntityDefinitionProvider EntityProvider { get; set; }
    }

    public static class EntityLoader {
        public static List<T> Load<T>(DataSet dataSet) {
            // The cast holds because the inner Load builds a List of exactly this type.
            return (List<T>)Load(typeof(T), dataSet, 0);
        }

        private static IList Load(Type entityType, DataSet dataSet, int tableIndex, DataRow parentRow = null) {
            var entities = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            foreach (DataRow row in dataSet.Tables[tableIndex].Rows) {
                // A child row is kept only if every column it shares by name with the parent holds
                // an equal value; with parent columns ContactId and Name and child columns
                // ContactId and AddressType, only ContactId is compared.
                if (parentRow != null && parentRow.Table.Columns.Cast<DataColumn>()
                        .Any(c => row.Table.Columns.Contains(c.ColumnName) && !Equals(row[c.ColumnName], parentRow[c])))
                    continue;
                var entity = Activator.CreateInstance(entityType);
                foreach (var property in EntityInspector.EntityProvider.Definitions[entityType]) {
                    if (property.GetCustomAttribute<DataTableAttribute>() != null) {
                        // The property type must be generic with the child entity type as its
                        // first argument, such as List<Address>.
                        property.SetValue(entity, Load(property.PropertyType.GetGenericArguments()[0], dataSet, tableIndex + 1, row));
                        continue;
                    }
                    var value = row[property.GetCustomAttribute<DataColumnAttribute>()?.Name ?? property.Name];
                    // A null column leaves the property at its default and skips any converter.
                    if (value == DBNull.Value)
                        continue;
                    var converter = property.GetCustomAttribute<DataConverterAttribute>()?.ConverterType;
                    if (converter != null)
                        value = converter.GetMethod("GetEntity").Invoke(Activator.CreateInstance(converter), new[] { value });
                    property.SetValue(entity, value);
                }
                entities.Add(entity);
            }
            return entities;
        }
    }
}

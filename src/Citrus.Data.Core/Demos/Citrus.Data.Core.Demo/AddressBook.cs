/*
 * Loads demo contact entities by running named stored procedures through an Enterprise Library
 * Database and passing each resulting DataSet to EntityLoader. The static constructor registers
 * the three entity types with a CachedEntityDefinitionProvider and installs it on EntityInspector
 * before either public method can run. The Database is created on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Citrus.Data.Core.Demo {
    public static class AddressBook {
        private static Database dbContext = null;

        static AddressBook() {
            CachedEntityDefinitionProvider defProvider = new CachedEntityDefinitionProvider();

            defProvider.AddEntityType(typeof(ContactInfo));
            defProvider.AddEntityType(typeof(Contact));
            defProvider.AddEntityType(typeof(Address));

            // define the entity provider
            EntityInspector.EntityProvider = defProvider;
        }

        public static List<ContactInfo> GetContacts() {
            return DbContext.LoadEntity<ContactInfo>(StoredProcedures.GetContacts);
        }

        public static List<Contact> GetContactById(Guid id) {
            return DbContext.LoadEntity<Contact>(StoredProcedures.GetContactById, id);
        }

        #region Private Properties and Methods

        private class StoredProcedures {
            public const string GetContacts = "GetContacts";
            public const string GetContactById = "GetContactById";
        }

        /// <summary>
        /// Created on first access from the default database configuration, then kept in the static
        /// field for later calls.
        /// </summary>
        private static Database DbContext {
            get {
                if (null == dbContext)
                    dbContext = DatabaseFactory.CreateDatabase();
                return dbContext;
            }
        }

        /// <summary>
        /// Written as an extension method so calls read as DbContext.LoadEntity; the arguments go
        /// to ExecuteDataSet in order, as the stored procedure's parameter values.
        /// </summary>
        private static List<T> LoadEntity<T>(this Database db, string commandName, params object[] commandArguments) {
            var dataSet = db.ExecuteDataSet(commandName, commandArguments);
            return EntityLoader.Load<T>(dataSet);
        }
        #endregion
    }
}

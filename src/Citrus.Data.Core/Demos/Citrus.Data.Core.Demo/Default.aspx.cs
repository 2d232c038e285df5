/*
 * A demo page shows the address book in two grid views, and this file also holds the entity
 * classes and the converter that the loader works with. Page_Load first binds the full contact
 * list. It then rebinds the same grid to the contact fetched by a fixed id and binds that
 * contact's Addresses to the second grid. ContactInfo and Contact put DataColumn attributes on
 * their properties, Contact marks its address list with a DataTable attribute, and Address uses
 * AddressTypeConverter for its type.
 */
using System;
using System.Collections.Generic;

namespace Citrus.Data.Core.Demo {
    public class _Default : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView ContactsView;
        protected System.Web.UI.WebControls.GridView AddressesView;

        protected void Page_Load(object sender, EventArgs e) {
            ContactsView.DataSource = AddressBook.GetContacts();
            ContactsView.DataBind();

            var contacts = AddressBook.GetContactById(new Guid("5609491e-ee8d-4168-bef4-e672b5ac3c5e"));
            ContactsView.DataSource = contacts;
            ContactsView.DataBind();

            // Only the first result is used, so an empty list from GetContactById makes this index
            // throw ArgumentOutOfRangeException.
            AddressesView.DataSource = contacts[0].Addresses;
            AddressesView.DataBind();
        }
    }

    public class ContactInfo {        
        [DataColumn("ContactId")]
        public Guid Id { get; set;}

        [DataColumn("ContactName")]
        public string Name { get; set;}

    }

    public class Contact {        
        [DataColumn("ContactId")]
        public Guid Id { get; set;}

        [DataColumn("ContactName")]
        public string Name { get; set;}

        [DataColumn("ContactEmail")]
        public string EmailAddress { get; private set; }

        [DataTable(DataTableSource.NextTable)]
        public List<Address> Addresses { get; set; } 
    }

    public class Address {
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string AddressLine4 { get; set; }

        [DataConverter(typeof(AddressTypeConverter))]
        public string AddressType { get; set; }
    }

    #region Data Converter
    public class AddressTypeConverter : DataConverterBase<string, int> {

        public override string GetEntity(int entityData) {
            switch (entityData) {
                case 1:
                    return "Home";
                case 2:
                    return "Office";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Only "Home" and "Office" map back to a number; anything else, including "Unknown" and
        /// null, gives -1, so a stored 3 reads as "Unknown" and converts back to -1.
        /// </summary>
        public override int GetEntityData(string entity) {
            switch (entity)
            {
                case "Home":
                    return 1;
                case "Office":
                    return 2;
            }
            return -1;
        }
    }
    #endregion
}

/*
 * Checks against the configured database that a known contact loads by id, with its email and its
 * two addresses in row order.
 */
using System;
using Citrus.Data.Core.Demo;
using Xunit;

public class AddressBookTests {
    [Fact]
    public void LoadsContactsWithAddresses() {
        var id = new Guid("5609491e-ee8d-4168-bef4-e672b5ac3c5e");
        Assert.Contains(AddressBook.GetContacts(), c => c.Id == id && c.Name == "Jane Smith");
        var contact = AddressBook.GetContactById(id)[0];
        Assert.Equal("jane@example.com", contact.EmailAddress);
        Assert.Equal(new[] { "Home", "Office" }, contact.Addresses.ConvertAll(a => a.AddressType));
    }
}

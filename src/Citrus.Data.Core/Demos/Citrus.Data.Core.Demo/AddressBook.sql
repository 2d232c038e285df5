DROP DATABASE IF EXISTS AddressBook;
CREATE DATABASE AddressBook;
USE AddressBook;
CREATE TABLE Contacts (ContactId CHAR(36), ContactName TEXT, ContactEmail TEXT);
CREATE TABLE Addresses (ContactId CHAR(36), AddressLine1 TEXT, AddressLine2 TEXT, AddressLine3 TEXT,
    AddressLine4 TEXT, AddressType INT);
INSERT INTO Contacts VALUES ('5609491e-ee8d-4168-bef4-e672b5ac3c5e', 'Jane Smith', 'jane@example.com');
INSERT INTO Addresses VALUES ('5609491e-ee8d-4168-bef4-e672b5ac3c5e', '1 High St', 'Leeds', NULL, NULL, 1),
    ('5609491e-ee8d-4168-bef4-e672b5ac3c5e', '2 Park Rd', 'York', NULL, NULL, 2);
DELIMITER //
CREATE PROCEDURE GetContacts() SELECT * FROM Contacts//
CREATE PROCEDURE GetContactById(id CHAR(36)) BEGIN
    SELECT * FROM Contacts WHERE ContactId = id;
    SELECT * FROM Addresses WHERE ContactId = id ORDER BY AddressType;
END//

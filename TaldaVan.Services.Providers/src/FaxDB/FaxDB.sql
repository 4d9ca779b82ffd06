-- FaxDB schema (SQLite). FaxCon runs it on every connection, so each table is created once.
CREATE TABLE IF NOT EXISTS Users (
    UserId INTEGER PRIMARY KEY AUTOINCREMENT,
    Username TEXT NOT NULL UNIQUE,
    Password TEXT NOT NULL,
    FirstName TEXT NOT NULL DEFAULT '',
    LastName TEXT NOT NULL DEFAULT '',
    DisplayName TEXT NOT NULL DEFAULT '',
    CompanyName TEXT NOT NULL DEFAULT ''
);
-- OwnerId 0 marks a public address book or contact, shared by every user.
CREATE TABLE IF NOT EXISTS AddressBooks (
    AddrBookId INTEGER PRIMARY KEY AUTOINCREMENT,
    OwnerId INTEGER NOT NULL,
    Name TEXT NOT NULL
);
-- A contact with no AddrBookId is unassigned.
CREATE TABLE IF NOT EXISTS Contacts (
    ContactId INTEGER PRIMARY KEY AUTOINCREMENT,
    OwnerId INTEGER NOT NULL,
    AddrBookId INTEGER,
    Name TEXT NOT NULL DEFAULT '',
    Company TEXT NOT NULL DEFAULT '',
    Fax TEXT NOT NULL DEFAULT '',
    Email TEXT NOT NULL DEFAULT '',
    WorkPhone TEXT NOT NULL DEFAULT '',
    LastUpdated TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP
);
-- UserId 0 marks a system cover sheet, offered to every user.
CREATE TABLE IF NOT EXISTS CoverSheets (
    UserId INTEGER NOT NULL,
    Name TEXT NOT NULL,
    IsDefault INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS StarredMessages (
    UserId INTEGER NOT NULL,
    MessageId TEXT NOT NULL,
    PRIMARY KEY (UserId, MessageId)
);
CREATE TABLE IF NOT EXISTS FavoriteContacts (
    UserId INTEGER NOT NULL,
    ContactIdentifier TEXT NOT NULL,
    PRIMARY KEY (UserId, ContactIdentifier)
);
CREATE TABLE IF NOT EXISTS AnnotationLog (
    AnnotationKey TEXT PRIMARY KEY,
    UserId INTEGER NOT NULL,
    SignatureKey TEXT NOT NULL,
    AnnotationDateTime TEXT NOT NULL,
    PageNumber INTEGER NOT NULL,
    AnnotationType TEXT NOT NULL,
    MessageId TEXT
);
CREATE TABLE IF NOT EXISTS FaxInformation (
    MessageId INTEGER PRIMARY KEY,
    UserId INTEGER NOT NULL,
    Subject TEXT,
    TrackingNumber TEXT,
    Notes TEXT
);
CREATE TABLE IF NOT EXISTS DeliveryErrors (
    DeliveryId INTEGER PRIMARY KEY,
    MessageId INTEGER NOT NULL,
    ReceiverFax TEXT NOT NULL DEFAULT '',
    ResultCode TEXT NOT NULL DEFAULT '',
    ErrorCode TEXT NOT NULL DEFAULT '',
    ErrorInfo TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS PrintDriverCustom (
    UserId INTEGER PRIMARY KEY,
    ClientName TEXT NOT NULL DEFAULT '',
    CookieDomainURL TEXT NOT NULL DEFAULT '',
    CookieName TEXT NOT NULL DEFAULT '',
    ImageFilename TEXT NOT NULL DEFAULT ''
);

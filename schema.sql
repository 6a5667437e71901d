CREATE TABLE Users (UserId INT AUTO_INCREMENT PRIMARY KEY, LoginName VARCHAR(100) UNIQUE, UserPassword VARCHAR(100),
  AuthType VARCHAR(10) DEFAULT '', UserHandler BOOL DEFAULT 0, UserDecisionMaker BOOL DEFAULT 0);
CREATE TABLE Cases (CaseId INT AUTO_INCREMENT PRIMARY KEY, CaseUniqueId VARCHAR(36), CaseName VARCHAR(200),
  CaseDescription TEXT, CaseSolution TEXT, CaseStatus INT, CaseCreated DATETIME);
CREATE TABLE CaseContacts (CaseId INT, UserId INT, ContactRole INT, PRIMARY KEY (CaseId, UserId, ContactRole));
CREATE TABLE CaseEvents (EventId INT AUTO_INCREMENT PRIMARY KEY, CaseId INT, EventTime DATETIME, LoginName VARCHAR(100), EventText TEXT);
CREATE TABLE Documents (DocumentId VARCHAR(36) PRIMARY KEY, DocumentName VARCHAR(200), DocumentPath VARCHAR(300));
CREATE TABLE DocLinks (DocumentId VARCHAR(36), LinkType VARCHAR(10), LinkId VARCHAR(36));
CREATE TABLE InfoItems (ItemId INT AUTO_INCREMENT PRIMARY KEY, ItemKind VARCHAR(10), ItemTitle VARCHAR(200), ItemText TEXT, ItemDate DATE);
DELIMITER //
CREATE PROCEDURE InsertCase(c_uid VARCHAR(36), c_name VARCHAR(200), c_description TEXT, c_created DATETIME, OUT c_id INT)
BEGIN
  INSERT INTO Cases VALUES (NULL, c_uid, c_name, c_description, '', 0, c_created);
  SET c_id = LAST_INSERT_ID();
END //
DELIMITER ;

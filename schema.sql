-- The case site's database (MariaDB); start.sh loads it where the database is missing.
CREATE TABLE Users (UserId INT AUTO_INCREMENT PRIMARY KEY, LoginName VARCHAR(100) NOT NULL UNIQUE,
  UserPassword VARCHAR(100) NOT NULL DEFAULT '', AuthType VARCHAR(10) NOT NULL DEFAULT '',
  UserHandler BOOL NOT NULL DEFAULT 0, UserDecisionMaker BOOL NOT NULL DEFAULT 0);
CREATE TABLE Cases (CaseId INT AUTO_INCREMENT PRIMARY KEY, CaseUniqueId VARCHAR(36) NOT NULL,
  CaseName VARCHAR(200) NOT NULL, CaseDescription TEXT, CaseSolution TEXT,
  CaseStatus INT NOT NULL DEFAULT 0, CaseCreated DATETIME NOT NULL);
-- ContactRole: the int of CaseContactRole
CREATE TABLE CaseContacts (CaseId INT NOT NULL, UserId INT NOT NULL, ContactRole INT NOT NULL,
  PRIMARY KEY (CaseId, UserId, ContactRole));
CREATE TABLE CaseEvents (EventId INT AUTO_INCREMENT PRIMARY KEY, CaseId INT NOT NULL, EventTime DATETIME NOT NULL,
  LoginName VARCHAR(100) NOT NULL, EventText TEXT NOT NULL);
CREATE TABLE Documents (DocumentId VARCHAR(36) PRIMARY KEY, DocumentName VARCHAR(200) NOT NULL,
  DocumentPath VARCHAR(300) NOT NULL);
CREATE TABLE DocLinks (DocumentId VARCHAR(36) NOT NULL, LinkType VARCHAR(10) NOT NULL, LinkId VARCHAR(36) NOT NULL);
-- ItemKind: 'info', 'faq' or 'kb', the page that shows the item
CREATE TABLE InfoItems (ItemId INT AUTO_INCREMENT PRIMARY KEY, ItemKind VARCHAR(10) NOT NULL,
  ItemTitle VARCHAR(200) NOT NULL, ItemText TEXT NOT NULL, ItemDate DATE NOT NULL);
DELIMITER //
CREATE PROCEDURE InsertCase(c_uid VARCHAR(36), c_name VARCHAR(200), c_description TEXT, c_created DATETIME, OUT c_id INT)
BEGIN
  INSERT INTO Cases (CaseUniqueId, CaseName, CaseDescription, CaseSolution, CaseCreated)
  VALUES (c_uid, c_name, c_description, '', c_created);
  SET c_id = LAST_INSERT_ID();
END //
DELIMITER ;

-- The csever table: accounts of the helper, and in its first row the current version (banben)
-- that Program.Query("banben") compares with HpEdge's assembly version.
CREATE TABLE csever (
    username nvarchar(16),
    possword nvarchar(16),
    zctime nchar(19),
    dltime nchar(19),
    login int NOT NULL DEFAULT 0,
    banben nvarchar(20)
);
INSERT INTO csever (banben) VALUES ('1.0.0.0');

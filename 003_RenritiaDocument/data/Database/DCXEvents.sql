-- Schema of the data-file database that DCXEventsDA fills: one row per element of each decoded
-- record (a record without elements, a break marker, has one row with no element). FieldIndex
-- numbers the records of one file in reading order; dates are OLE automation dates.
CREATE TABLE IF NOT EXISTS DCXEvents (
    RowID INTEGER PRIMARY KEY AUTOINCREMENT,
    FieldIndex INTEGER NOT NULL,
    EventID INTEGER,
    FieldName TEXT,
    Type TEXT,
    Abbreviation TEXT,
    FieldLength TEXT,
    ActualDateTime REAL,
    VirtualDateTime REAL,
    ElementName TEXT,
    ElementText TEXT,
    ElementValue TEXT,
    ElementUnit TEXT,
    ElementAbbrevation TEXT,
    ElementType TEXT,
    SensorId TEXT,
    ElementGroup TEXT,
    Enable INTEGER,
    OrderNumber INTEGER,
    BitLength INTEGER
);
CREATE INDEX IF NOT EXISTS IX_DCXEvents_Virtual ON DCXEvents (VirtualDateTime);
CREATE INDEX IF NOT EXISTS IX_DCXEvents_Element ON DCXEvents (ElementName);

CREATE TABLE IF NOT EXISTS ZAXEvents (
    RowID INTEGER PRIMARY KEY AUTOINCREMENT,
    FieldIndex INTEGER NOT NULL,
    EventID INTEGER,
    FieldName TEXT,
    Type TEXT,
    Abbreviation TEXT,
    FieldLength TEXT,
    ActualDateTime REAL,
    VirtualDateTime REAL,
    ElementName TEXT,
    ElementText TEXT,
    ElementValue TEXT,
    ElementUnit TEXT,
    ElementAbbrevation TEXT,
    ElementType TEXT,
    SensorId TEXT,
    ElementGroup TEXT,
    Enable INTEGER,
    OrderNumber INTEGER,
    BitLength INTEGER
);
CREATE INDEX IF NOT EXISTS IX_ZAXEvents_Virtual ON ZAXEvents (VirtualDateTime);

-- Audit database (RenritiaAudits.s3db, in the common folder's Database-Filter).
-- Create it with: sqlite3 RenritiaAudits.s3db < RenritiaAudits.sql

-- One row per audited operation (audit_operation is the Privileges member written by
-- AuditHandler.AuditLog), stamped with the signed-in user.
CREATE TABLE audits (
    audit_id INTEGER PRIMARY KEY AUTOINCREMENT,
    audit_operation TEXT NOT NULL,
    audit_username TEXT,
    updated_on DATETIME NOT NULL,
    privilege_id INTEGER,
    user_id INTEGER
);

CREATE INDEX audits_updated_on ON audits (updated_on);

-- Errors written by AuditHandler.LogError.
CREATE TABLE error_log (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    error_message TEXT NOT NULL,
    updated_on DATETIME NOT NULL
);

-- Settings and profile database (Renritia.s3db, in the common folder's Database-Filter).
-- Create it with: sqlite3 Renritia.s3db < Renritia.sql
-- Users come in only through the program (first-login import of User.xml, UserSetup.xml and
-- PrivilegeInRole.xml, and the user screens), so no user rows are shipped.

-- Roles: Enumerations.SystemRoles. role_id is INT so that it reads as Int32, the type of
-- User.RoleID that the user screen selects its role by (INTEGER reads as Int64).
CREATE TABLE roles (
    role_id INT PRIMARY KEY,
    role_name TEXT NOT NULL
);

-- Privileges: Enumerations.Privileges (privilege_name is the enum member, which the menus and
-- the audit trail use). parent_id names the privilege that pulls this one in when ticked.
CREATE TABLE privileges (
    privilege_id INTEGER PRIMARY KEY,
    privilege_name TEXT NOT NULL UNIQUE,
    privilege_text TEXT NOT NULL,
    parent_id INTEGER REFERENCES privileges (privilege_id)
);

CREATE TABLE privileges_in_role (
    id INTEGER PRIMARY KEY,
    role_id INTEGER NOT NULL REFERENCES roles (role_id),
    privilege_id INTEGER NOT NULL REFERENCES privileges (privilege_id),
    UNIQUE (role_id, privilege_id)
);

-- Saved layouts (serialized XML): each user has a quick link row and a form layout row.
CREATE TABLE setup (
    id INTEGER PRIMARY KEY,
    data BLOB
);

CREATE TABLE users (
    id INTEGER PRIMARY KEY,
    user_name TEXT NOT NULL,
    password TEXT NOT NULL,
    role_id INTEGER NOT NULL REFERENCES roles (role_id),
    created_by INTEGER,
    status BOOLEAN NOT NULL DEFAULT 1,
    quicklinkSetup_id INTEGER,
    layout_id INTEGER,
    updated_on DATETIME
);

-- PC set-up: one row per setting name (ApplicationSettings), the value in pc_data_type. Names
-- compare without regard to case, as the program reads them (COMPORT and Comport are one setting).
CREATE TABLE pc_setup_data (
    pc_data_name TEXT PRIMARY KEY COLLATE NOCASE,
    pc_data_type TEXT
);

-- Report settings, read back in id order.
CREATE TABLE report_settings (
    id INTEGER PRIMARY KEY,
    field_name TEXT NOT NULL UNIQUE,
    field_value TEXT NOT NULL
);

CREATE TABLE key_value_settings (
    key_name TEXT PRIMARY KEY,
    key_value TEXT
);

INSERT INTO roles (role_id, role_name) VALUES (1, 'SystemAdministrator');
INSERT INTO roles (role_id, role_name) VALUES (2, 'MasterTechnician');
INSERT INTO roles (role_id, role_name) VALUES (3, 'JourneymanTechnician');
INSERT INTO roles (role_id, role_name) VALUES (4, 'Apprentice');
INSERT INTO roles (role_id, role_name) VALUES (5, 'Installer');
INSERT INTO roles (role_id, role_name) VALUES (6, 'NoSecurityLevel');

INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (1, 'UserManagement', 'UserManagement');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (4, 'MicroprocessorInfo', 'MicroprocessorInfo');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (7, 'OfflineStorageDeviceOperations', 'OfflineStorageDeviceOperations');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (8, 'MicroprocessorOverride', 'MicroprocessorOverride');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (9, 'DataRecorderMonitor', 'DataRecorderMonitor');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (10, 'MicroprocessorMonitor', 'MicroprocessorMonitor');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (11, 'DataMicroprocessorSetup', 'DataMicroprocessorSetup');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (12, 'DataRecorderDownload', 'DataRecorderDownload');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (14, 'OpenDCXFile', 'OpenDCXFile');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (16, 'PCSetUp', 'PCSetUp');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (20, 'Commands', 'Commands');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (21, 'CustomMessages', 'CustomMessages');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (22, 'ApplicationConfigurations', 'ApplicationConfigurations');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (23, 'AuditManagement', 'AuditManagement');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (24, 'OfflineStorageDeviceOperationsSave', 'OfflineStorageDeviceOperationsSave');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (25, 'DataRecorderOperations', 'DataRecorderOperations');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (26, 'MicroprocessorOperations', 'MicroprocessorOperations');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (27, 'MicroprocessorMonitorSave', 'MicroprocessorMonitorSave');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (28, 'MicroprocessorInformationFunctions', 'MicroprocessorInformationFunctions');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (29, 'InitiatePretripTestAndManualDeforst', 'InitiatePretripTestAndManualDeforst');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (30, 'LoggingControlFunctions', 'LoggingControlFunctions');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (31, 'HoursMetersFunctions', 'HoursMetersFunctions');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (32, 'AddUser', 'AddUser');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (33, 'EditUser', 'EditUser');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (34, 'PrintUsers', 'PrintUsers');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (35, 'DeleteUser', 'DeleteUser');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (36, 'PrintUsersToFile', 'PrintUsersToFile');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (37, 'AuthenticateUser', 'AuthenticateUser');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (38, 'ChangePassword', 'ChangePassword');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (39, 'DeleteAudits', 'DeleteAudits');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (40, 'SearchAudits', 'SearchAudits');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (42, 'PrivilegeList', 'PrivilegeList');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (43, 'MicroprocessorInfoSend', 'MicroprocessorInfoSend');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (44, 'MicroprocessorInfoGet', 'MicroprocessorInfoGet');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (45, 'Intelliset', 'Intelliset');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (46, 'Configuration', 'Configuration');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (47, 'Maintenance', 'Maintenance');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (48, 'DataMicroprocessorSetupInfoSend', 'DataMicroprocessorSetupInfoSend');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (49, 'DataMicroprocessorSetupInfoSave', 'DataMicroprocessorSetupInfoSave');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (50, 'AddIntelliSet', 'AddIntelliSet');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (51, 'RenameIntelliSet', 'RenameIntelliSet');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (52, 'DeleteIntelliSet', 'DeleteIntelliSet');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (53, 'SetNewMicroHours', 'SetNewMicroHours');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (59, 'SaveConfiguration', 'SaveConfiguration');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (60, 'CommandTripStart', 'CommandTripStart');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (61, 'OnlineConfiguration', 'OnlineConfiguration');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (62, 'OnlineFunctional', 'OnlineFunctional');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (63, 'OnlineMeters', 'OnlineMeters');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (64, 'OnlinePrinter', 'OnlinePrinter');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (65, 'OnlineDataRecorder', 'OnlineDataRecorder');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (66, 'OnlineCustomMessages', 'OnlineCustomMessages');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (67, 'OfflineStorageOperations', 'OfflineStorageOperations');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (68, 'Reports', 'Reports');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (69, 'AnalyzeDownload', 'AnalyzeDownload');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (70, 'TRUviewQuickLink', 'TRUviewQuickLink');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (71, 'DownloadUSBPCCard', 'DownloadUSBPCCard');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (75, 'SelbeRelExport', 'SelbeRelExport');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (76, 'ViewIntelliset', 'ViewIntelliset');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (83, 'SupraPreInspection', 'SupraPreInspection');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (84, 'ComponentTestMode', 'ComponentTestMode');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (85, 'ServiceMode', 'ServiceMode');
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (86, 'SetDateTime', 'SetDateTime');
-- Read by name only (the PC Card Operations group of OfflineStorageDeviceOperations).
INSERT INTO privileges (privilege_id, privilege_name, privilege_text) VALUES (87, 'PCCardServices', 'PCCardServices');

INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('TemperatureUnit', 'CELSIUS');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('PressureUnit', 'PSIG');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('DateUnit', 'MMDDYYYY');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('IconsOnOff', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('CommandOptions', '');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('FalconSiteType', 'BRIROREN-View');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('Comport', 'COM1');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('Port', 'COM1');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('PortID', 'COM1');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('ConnectionType', '0');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('CANChannel', 'PCAN_USB');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('CONNECTIONDRIVERNAME', '');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('PCCanChannel', 'PCAN_USB');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('TTViewInputType', '');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('TTQuicklink', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('TVQuicklink', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('Toolbox', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('QuickLink', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('ToolBar', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('StatusBar', 'True');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('ModeOfOperation', 'Normal/Connected Mode');
INSERT INTO pc_setup_data (pc_data_name, pc_data_type) VALUES ('Region', '0');

INSERT INTO report_settings (id, field_name, field_value) VALUES (1, 'ReportFieldAcronym', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (2, 'ReportFieldBreaks', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (3, 'ReportFieldCrossHair', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (4, 'ReportFieldLegends', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (5, 'ReportFieldEvent', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (6, 'RepAllSensorsGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (7, 'RepSensors', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (8, 'RepEventsGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (9, 'RepTempGraph', 'True');
INSERT INTO report_settings (id, field_name, field_value) VALUES (10, 'RepPressureGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (11, 'RepVoltageGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (12, 'RepPercentGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (13, 'RepCurrentGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (14, 'RepRPMGraph', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (15, 'RepSensorsAndEvents', 'True');
INSERT INTO report_settings (id, field_name, field_value) VALUES (16, 'SaveSettingsOnExit', 'False');
INSERT INTO report_settings (id, field_name, field_value) VALUES (17, 'RepSensorsAndEventsTabular', 'False');

INSERT INTO key_value_settings (key_name, key_value) VALUES ('IsFirstLogin', 'True');

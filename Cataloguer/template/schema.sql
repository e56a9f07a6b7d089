-- The catalogue template (template.cml), made from this script by the build. Columns stand in the
-- order the Cataloguer reads them (Files.LoadEnum, Fields.LoadEnum, the probe in
-- frmMain.cmOpen_Executed); defaults keep the columns that a new picture leaves unset readable.
CREATE TABLE fil_files (
	fil_id integer PRIMARY KEY AUTOINCREMENT,
	fil_filename text NOT NULL,
	fil_sAttribute1 text NOT NULL DEFAULT '',
	fil_sAttribute2 text NOT NULL DEFAULT '',
	fil_sAttribute3 text NOT NULL DEFAULT '',
	fil_sAttribute4 text NOT NULL DEFAULT '',
	fil_iAttribute1 integer NOT NULL DEFAULT 0,
	fil_iAttribute2 integer NOT NULL DEFAULT 0,
	fil_iAttribute3 integer NOT NULL DEFAULT 0,
	fil_iAttribute4 integer NOT NULL DEFAULT 0,
	fil_mAttribute1 money NOT NULL DEFAULT 0,
	fil_mAttribute2 money NOT NULL DEFAULT 0,
	fil_bAttribute1 bit NOT NULL DEFAULT 0,
	fil_bAttribute2 bit NOT NULL DEFAULT 0,
	fil_dAttribute1 datetime,
	fil_dAttribute2 datetime,
	fil_category text DEFAULT '',
	fil_subcategory text DEFAULT '',
	fil_sAttribute5 text NOT NULL DEFAULT '',
	fil_sAttribute6 text NOT NULL DEFAULT '',
	fil_xAttribute1 integer NOT NULL DEFAULT 0
);

CREATE TABLE fld_fields (
	fld_id integer PRIMARY KEY AUTOINCREMENT,
	fld_fieldname text NOT NULL,
	fld_friendlyname text NOT NULL DEFAULT '',
	fld_multiline bit NOT NULL DEFAULT 0,
	fld_used bit NOT NULL DEFAULT 1,
	fld_fieldtype text NOT NULL DEFAULT 'text',
	fld_report bit NOT NULL DEFAULT 0
);

CREATE TABLE fil_bitmaps (
	fil_bitmap_id integer PRIMARY KEY AUTOINCREMENT,
	fil_id integer NOT NULL,
	fil_bitmap image
);

CREATE TABLE set_settings (
	set_property text PRIMARY KEY,
	set_value text
);

INSERT INTO fld_fields (fld_fieldname, fld_friendlyname, fld_multiline, fld_used, fld_fieldtype, fld_report) VALUES
	('sAttribute1', 'Title', 0, 1, 'text', 1),
	('sAttribute2', 'Description', 1, 1, 'text', 1),
	('sAttribute3', 'Location', 0, 1, 'text', 1),
	('sAttribute4', 'Photographer', 0, 1, 'text', 0),
	('sAttribute5', 'Keywords', 0, 0, 'text', 0),
	('sAttribute6', 'Notes', 0, 0, 'text', 0),
	('iAttribute1', 'Number', 0, 1, 'number', 0),
	('iAttribute2', 'Year', 0, 1, 'number', 0),
	('iAttribute3', 'Roll', 0, 0, 'number', 0),
	('iAttribute4', 'Frame', 0, 0, 'number', 0),
	('mAttribute1', 'Price', 0, 1, 'money', 0),
	('mAttribute2', 'Cost', 0, 0, 'money', 0),
	('bAttribute1', 'Favourite', 0, 1, 'boolean', 0),
	('bAttribute2', 'Printed', 0, 0, 'boolean', 0),
	('dAttribute1', 'Date taken', 0, 1, 'date', 1),
	('dAttribute2', 'Date catalogued', 0, 0, 'date', 0),
	('xAttribute1', 'Rating', 0, 1, 'number', 0);

create table SYS_WebTrackLog (
	TrackPath nvarchar(500),
	ServerName nvarchar(100),
	Parameter nvarchar(2000),
	PostData ntext,
	RefUrl nvarchar(500),
	UserID int,
	FromIP nvarchar(50),
	ModuleName nvarchar(100),
	VisitType nvarchar(50),
	ActionCode nvarchar(50),
	UserName nvarchar(100),
	VisitId int,
	SessionCode nvarchar(100),
	AcountName nvarchar(100),
	ExtensionData ntext
);

create table SYS_SystemSetting (
	SettingKey nvarchar(100) not null primary key,
	SettingValue ntext
);

-- Schemat bazy Pulpit (Microsoft SQL Server). Uruchamiać w bazie Pulpit.
CREATE TABLE Kierunki (
	ID int IDENTITY(1,1) PRIMARY KEY,
	nazwa nvarchar(60) NOT NULL
)
GO
CREATE TABLE Role (
	ID int IDENTITY(1,1) PRIMARY KEY,
	nazwa nvarchar(50) NOT NULL,
	quotaMB int NOT NULL DEFAULT 20,
	prowadzacy bit NOT NULL DEFAULT 0,
	student bit NOT NULL DEFAULT 0,
	podyplomowy bit NOT NULL DEFAULT 0,
	wieczorowy bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE Sale (
	ID int IDENTITY(1,1) PRIMARY KEY,
	nazwa nvarchar(60) NOT NULL,
	numer int NOT NULL,
	opiekun nvarchar(100) NOT NULL,
	uwagi nvarchar(200) NULL,
	miejsc int NOT NULL
)
GO
CREATE TABLE Uzytkownicy (
	ID int IDENTITY(1,1) PRIMARY KEY,
	email nvarchar(120) NOT NULL UNIQUE,
	prywatnyemail nvarchar(120) NOT NULL,
	nazwisko nvarchar(120) NOT NULL,
	haslo nvarchar(15) NOT NULL,
	plec char(1) NOT NULL,
	datalogowania datetime NOT NULL,
	IDrola int NOT NULL REFERENCES Role(ID)
)
GO
CREATE TABLE Grupy (
	ID int IDENTITY(1,1) PRIMARY KEY,
	nazwa nvarchar(50) NOT NULL,
	IDsala int NOT NULL REFERENCES Sale(ID),
	IDprowadzacy int NOT NULL REFERENCES Uzytkownicy(ID)
)
GO

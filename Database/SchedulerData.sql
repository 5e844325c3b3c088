-- The scheduler database (SchedulerData.mdb): tables in the column order the readers take them,
-- and the saved queries that the data layer runs by name, with positional ? parameters.

CREATE TABLE Constants (Version REAL NOT NULL);
INSERT INTO Constants (Version) VALUES (2.0);

CREATE TABLE User_ (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT NOT NULL DEFAULT '',
	Organization TEXT NOT NULL DEFAULT '',
	Email TEXT NOT NULL DEFAULT '');

CREATE TABLE Project (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	UserID INT NOT NULL REFERENCES User_ (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	Name TEXT NOT NULL DEFAULT '',
	Description TEXT NOT NULL DEFAULT '',
	ContactName TEXT NOT NULL DEFAULT '',
	ContactEmail TEXT NOT NULL DEFAULT '',
	ContactOrganization TEXT NOT NULL DEFAULT '',
	Observers TEXT NOT NULL DEFAULT '',
	ExternalID TEXT NOT NULL DEFAULT '',
	Disabled BIT NOT NULL DEFAULT 1);

CREATE TABLE Plan (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	ProjectID INT NOT NULL REFERENCES Project (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	Name TEXT NOT NULL DEFAULT '',
	Description TEXT NOT NULL DEFAULT '',
	BasePriority SMALLINT NOT NULL DEFAULT 0,
	Priority DOUBLE NOT NULL DEFAULT 0,
	TimeStamp_ DATETIME,
	TimeSpan INT NOT NULL DEFAULT 0,
	EarliestTime DATETIME,
	LatestTime DATETIME,
	RunAtTime BIT NOT NULL DEFAULT 0,
	RetryCount SMALLINT NOT NULL DEFAULT 0,
	Status SMALLINT NOT NULL DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT NOT NULL DEFAULT '',
	DeferralExpires DATETIME,
	Considered BIT NOT NULL DEFAULT 0,
	AllowExpires DATETIME,
	BestEfforts BIT NOT NULL DEFAULT 0,
	MonitorInterval SMALLINT NOT NULL DEFAULT 0,
	Dirty BIT NOT NULL DEFAULT 0);

CREATE TABLE Observation (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	PlanID INT NOT NULL REFERENCES Plan (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	Name TEXT NOT NULL DEFAULT '',
	Type TEXT NOT NULL DEFAULT '',
	Description TEXT NOT NULL DEFAULT '',
	Sequence SMALLINT NOT NULL DEFAULT 0,
	ImmediatelyAfterPrevious BIT NOT NULL DEFAULT 0,
	TimeFromPrevious INT NOT NULL DEFAULT 0,
	TimingTolerance INT NOT NULL DEFAULT 0,
	EstimatedTime INT NOT NULL DEFAULT 0,
	EarliestTime DATETIME,
	LatestTime DATETIME,
	Status SMALLINT NOT NULL DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT NOT NULL DEFAULT '',
	RightAscension DOUBLE NOT NULL DEFAULT 0,
	Declination DOUBLE NOT NULL DEFAULT 0,
	PositionAngle DOUBLE NOT NULL DEFAULT 0,
	OrbitalElements TEXT NOT NULL DEFAULT '',
	Planet TEXT NOT NULL DEFAULT '',
	OrbitalTracking BIT NOT NULL DEFAULT 0,
	FlatField BIT NOT NULL DEFAULT 0,
	AutoFocus BIT NOT NULL DEFAULT 0,
	SetCount INT NOT NULL DEFAULT 1,
	SetsCompleted INT NOT NULL DEFAULT 0,
	AcquireNow BIT NOT NULL DEFAULT 0,
	Dirty BIT NOT NULL DEFAULT 0);

CREATE TABLE Image_ (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	ObservationID INT NOT NULL REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	Name TEXT NOT NULL DEFAULT '',
	Description TEXT NOT NULL DEFAULT '',
	Sequence SMALLINT NOT NULL DEFAULT 0,
	Filter TEXT NOT NULL DEFAULT '',
	ExposureInterval REAL NOT NULL DEFAULT 1,
	LimitingMagnitude REAL NOT NULL DEFAULT 0,
	Binning SMALLINT NOT NULL DEFAULT 1,
	RepeatCount SMALLINT NOT NULL DEFAULT 1,
	AutoStack BIT NOT NULL DEFAULT 0,
	Dither REAL NOT NULL DEFAULT 0,
	DarkFrame BIT NOT NULL DEFAULT 0,
	Status SMALLINT NOT NULL DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT NOT NULL DEFAULT '',
	Directory TEXT NOT NULL DEFAULT '',
	Bias BIT NOT NULL DEFAULT 0,
	Dark BIT NOT NULL DEFAULT 0,
	Flat BIT NOT NULL DEFAULT 0,
	HotPix BIT NOT NULL DEFAULT 0,
	Dirty BIT NOT NULL DEFAULT 0);

-- One table per constraint plug-in: the observation's key, then the plug-in's parameters.
CREATE TABLE Horizon_Constraint (
	ObservationID INT PRIMARY KEY REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	MinAltitude FLOAT NOT NULL);
CREATE TABLE AirMass_Constraint (
	ObservationID INT PRIMARY KEY REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	MaxAirMass FLOAT NOT NULL);
CREATE TABLE MoonAvoid_Constraint (
	ObservationID INT PRIMARY KEY REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	Distance FLOAT NOT NULL,
	Width FLOAT NOT NULL);
CREATE TABLE SkyCondition_Constraint (
	ObservationID INT PRIMARY KEY REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
	MinCondition TINYINT NOT NULL);

-- Saved queries. Status numbers: Plan Pending 0, Deferred 1, Running 2, Completed 3, Failed 4,
-- Disabled 5; Observation Pending 0, Running 1, Completed 2, Failed 3, Vetoed 4, Disabled 5;
-- Image Pending 0, Running 1, Completed 2, Failed 3, Disabled 4.
CREATE TABLE SavedQuery (Name TEXT PRIMARY KEY, SQL TEXT NOT NULL);
INSERT INTO SavedQuery (Name, SQL) VALUES
('SelectUserByID', 'SELECT * FROM User_ WHERE ID = ?'),
('SelectAllUsers', 'SELECT * FROM User_ ORDER BY ID'),
('SelectUserIDs', 'SELECT DISTINCT Project.UserID FROM Project INNER JOIN Plan ON Plan.ProjectID = Project.ID WHERE Plan.Status = 0'),
('SelectProjectByID', 'SELECT * FROM Project WHERE ID = ?'),
('SelectProjectsByUserID', 'SELECT * FROM Project WHERE UserID = ? ORDER BY ID'),
('SelectAllProjects', 'SELECT * FROM Project ORDER BY ID'),
('SetAllProjectsEnabled', 'UPDATE Project SET Disabled = 0'),
('SelectPlanByID', 'SELECT * FROM Plan WHERE ID = ?'),
('SelectAllPlans', 'SELECT * FROM Plan ORDER BY ID'),
('SelectPlansByStatus', 'SELECT * FROM Plan WHERE Status = ? ORDER BY ID'),
('SelectPlansExceptStatus', 'SELECT * FROM Plan WHERE Status <> ? ORDER BY ID'),
('SelectPendingPlansWithNoTimeSpan', 'SELECT * FROM Plan WHERE Status = 0 AND TimeSpan = 0 ORDER BY ID'),
('SelectPendingPlansWithRunAtTime', 'SELECT * FROM Plan WHERE Status = 0 AND RunAtTime <> 0 ORDER BY EarliestTime'),
('CountRunningPlans', 'SELECT Count(*) FROM Plan WHERE Status = 2'),
('SelectDirtyPlanIDs', 'SELECT ID FROM Plan WHERE Dirty <> 0'),
('SelectPlansByProjectID', 'SELECT * FROM Plan WHERE ProjectID = ? ORDER BY ID'),
('SetAllPlansPending', 'UPDATE Image_ SET Status = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = ''''; '
	|| 'UPDATE Observation SET Status = 0, SetsCompleted = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = ''''; '
	|| 'UPDATE Plan SET Status = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = '''', DeferralExpires = NULL'),
('SetUncompletedPlansPending', 'UPDATE Plan SET Status = 0 WHERE Status IN (1, 2)'),
('SetDeferredPlansPending', 'UPDATE Plan SET Status = 0 WHERE Status = 1 AND DeferralExpires <= ?'),
('DeleteCompletedPlans', 'DELETE FROM Plan WHERE Status = 3'),
('UpdatePlanPrioritiesForUser', 'UPDATE Plan SET Priority = (BasePriority - q.MinPrio) / (q.MeanPrio - q.MinPrio) '
	|| 'FROM (SELECT ? AS UserID, ? AS MinPrio, ? AS MeanPrio) AS q '
	|| 'WHERE Plan.Status = 0 AND Plan.ProjectID IN (SELECT ID FROM Project WHERE Project.UserID = q.UserID)'),
('SelectPlanBasePriorityStatsByUserID', 'SELECT Avg(Plan.BasePriority), Min(Plan.BasePriority) FROM Plan '
	|| 'INNER JOIN Project ON Plan.ProjectID = Project.ID WHERE Project.UserID = ? AND Plan.Status = 0'),
('SetPlanDisabledByID', 'UPDATE Plan SET Status = 5 WHERE ID = ?'),
('SetPlanPendingByID', 'UPDATE Plan SET Status = 0 WHERE ID = ?'),
('SelectObservationByID', 'SELECT * FROM Observation WHERE ID = ?'),
('SelectObservationToAcquire', 'SELECT * FROM Observation WHERE AcquireNow <> 0 ORDER BY ID LIMIT 1'),
('SelectDirtyObservationIDs', 'SELECT ID FROM Observation WHERE Dirty <> 0'),
('SelectObservationsForPlan', 'SELECT * FROM Observation WHERE PlanID = ? ORDER BY Sequence'),
('SelectRemainingObservationsForPlan', 'SELECT * FROM Observation WHERE PlanID = ? AND Status <> 2 ORDER BY Sequence'),
('SelectFirstObservation', 'SELECT * FROM Observation WHERE PlanID = ? ORDER BY Sequence LIMIT 1'),
('SelectFirstObservationSetCount', 'SELECT SetCount FROM Observation WHERE PlanID = ? ORDER BY Sequence LIMIT 1'),
('SelectNextObservation', 'SELECT * FROM Observation WHERE PlanID = ? AND Status NOT IN (2, 3, 4, 5) ORDER BY Sequence LIMIT 1'),
('CountObservationsForPlan', 'SELECT Count(*) FROM Observation WHERE PlanID = ?'),
('SelectNominalTimesForRunningObservations', 'SELECT Observation.Name, Plan.Name, Observation.StartTime, '
	|| 'datetime(julianday(Observation.StartTime) + Observation.EstimatedTime / 86400.0) '
	|| 'FROM Observation INNER JOIN Plan ON Observation.PlanID = Plan.ID '
	|| 'WHERE Observation.Status = 1 AND Observation.StartTime IS NOT NULL'),
('SelectImageByID', 'SELECT * FROM Image_ WHERE ID = ?'),
('SelectDirtyImageIDs', 'SELECT ID FROM Image_ WHERE Dirty <> 0'),
('SelectImagesByObservationID', 'SELECT * FROM Image_ WHERE ObservationID = ? ORDER BY Sequence'),
('SelectRunningImageByObservationID', 'SELECT * FROM Image_ WHERE ObservationID = ? AND Status = 1 ORDER BY Sequence LIMIT 1'),
('SelectTotalImageTimeByObservationID', 'SELECT total(ExposureInterval * RepeatCount) FROM Image_ WHERE ObservationID = ?'),
('SetImageDirectoriesForProject', 'UPDATE Image_ SET Directory = q.Path FROM (SELECT ? AS ID, ? AS Path) AS q '
	|| 'WHERE Image_.ObservationID IN (SELECT Observation.ID FROM Observation INNER JOIN Plan ON Observation.PlanID = Plan.ID WHERE Plan.ProjectID = q.ID)'),
('SetImageDirectoriesForPlan', 'UPDATE Image_ SET Directory = q.Path FROM (SELECT ? AS ID, ? AS Path) AS q '
	|| 'WHERE Image_.ObservationID IN (SELECT ID FROM Observation WHERE PlanID = q.ID)'),
('SetImageDirectoriesForObservation', 'UPDATE Image_ SET Directory = q.Path FROM (SELECT ? AS ID, ? AS Path) AS q '
	|| 'WHERE Image_.ObservationID = q.ID');

-- Tables of the home-trainer program's ElnerioUsers.db that TalviNor reads.
CREATE TABLE Users (
    Id INTEGER PRIMARY KEY,
    Name TEXT NOT NULL
);

CREATE TABLE Trainings (
    KSID TEXT PRIMARY KEY,       -- the training's own id
    UserId INTEGER NOT NULL REFERENCES Users(Id),
    Name TEXT NOT NULL,
    StartTime TEXT NOT NULL,     -- local time, 'yyyy-MM-dd HH:mm:ss'
    Distance REAL NOT NULL,      -- metres
    Duration INTEGER NOT NULL    -- seconds
);

CREATE TABLE Records (
    KSID TEXT NOT NULL REFERENCES Trainings(KSID),
    PointInTime INTEGER NOT NULL, -- seconds from the start
    Distance REAL NOT NULL,       -- metres from the start
    Speed REAL NOT NULL,          -- km/h
    Power INTEGER NOT NULL,       -- watts
    RPM INTEGER NOT NULL,         -- pedal turns a minute
    Pulse INTEGER NOT NULL,       -- heart beats a minute
    MDistance REAL NOT NULL,      -- metres
    Energy REAL NOT NULL          -- kilojoules
);

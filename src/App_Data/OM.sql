CREATE TABLE UserConnectionLog (
    UserId TEXT NOT NULL,
    GroupId TEXT NOT NULL,
    LoginTime TEXT NOT NULL,
    LogoffTime TEXT,
    IPAddress TEXT
);

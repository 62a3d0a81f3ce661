-- The chat client's local store: one SQLite file for each signed-in user (Users/<user>/UTUData.db3
-- beside the program), created from this script the first time it is opened.
CREATE TABLE IF NOT EXISTS ChatMessage (
    ID TEXT PRIMARY KEY,
    ChatID TEXT NOT NULL,
    MsgType INTEGER,
    FromUserID TEXT,
    ToUserID TEXT,
    GroupID TEXT,
    Value TEXT,
    TimeSended TEXT,
    MessageState INTEGER
);
CREATE INDEX IF NOT EXISTS IX_ChatMessage_Chat ON ChatMessage (ChatID, TimeSended);
-- The people of each multi-person chat.
CREATE TABLE IF NOT EXISTS ChatMember (ChatID TEXT NOT NULL, UserID TEXT NOT NULL, PRIMARY KEY (ChatID, UserID));
-- The discussion groups the user is in (of a document, or of several people).
CREATE TABLE IF NOT EXISTS VoucherInfo (
    UID TEXT PRIMARY KEY,
    GroupType INTEGER,
    DisplayName TEXT,
    LocalDisplayName TEXT,
    DataSource TEXT,
    ID TEXT,
    Code TEXT,
    Name TEXT,
    DocType TEXT,
    FileName TEXT,
    Users TEXT,
    SummaryInfo TEXT,
    CreateBy TEXT,
    CmdLine TEXT,
    SystemIdentifier TEXT,
    Content BLOB
);
-- The user's own contact groups, their people, and the people recently chatted with.
CREATE TABLE IF NOT EXISTS ContactGroup (ID TEXT PRIMARY KEY, Name TEXT);
CREATE TABLE IF NOT EXISTS ContactGroupUser (GroupID TEXT NOT NULL, UserID TEXT NOT NULL, PRIMARY KEY (GroupID, UserID));
CREATE TABLE IF NOT EXISTS Person (UserId TEXT PRIMARY KEY, UserCode TEXT, UserName TEXT, Dept TEXT, SystemCode TEXT, ContactTime TEXT);
-- The user's settings and the contact groups' version, by name.
CREATE TABLE IF NOT EXISTS Setting (Name TEXT PRIMARY KEY, Value TEXT);

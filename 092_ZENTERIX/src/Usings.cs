extern alias express;

// The quiz structs name MyBetInfo, which the express lottery (180) compiles from this part's file.
global using MyBetInfo = express::ZENTERIX.MyBetInfo;

// 160 is referenced under an alias: its later MediaInterface has the name of 033's, which this part calls.
extern alias mediamodule;
global using VideoStreamParam = mediamodule::ModulePlayerInterface.VideoStreamParam;

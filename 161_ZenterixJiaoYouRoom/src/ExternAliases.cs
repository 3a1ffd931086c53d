extern alias roomextra;

// The privilege request (159's file), built by 100.
global using ACCheckPrivilegeReq = roomextra::ZENTERIX.ACCheckPrivilegeReq;

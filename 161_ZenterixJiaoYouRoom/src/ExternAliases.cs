extern alias roomextra;

// The privilege request, compiled by the room extras (100) from 159's file.
global using ACCheckPrivilegeReq = roomextra::ZENTERIX.ACCheckPrivilegeReq;

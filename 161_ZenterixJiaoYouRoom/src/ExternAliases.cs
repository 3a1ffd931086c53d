extern alias jiaoyou;

// The privilege request, built by 159.
global using ACCheckPrivilegeReq = jiaoyou::ZENTERIX.ACCheckPrivilegeReq;

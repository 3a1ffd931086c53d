extern alias daldevio;

// The ad page's messages that MiniProgramHostWnd passes to the mini program: 027's (DaldeVio.Web2.Models).
global using AdMessageInfoBase = daldevio::DaldeVio.Web2.Models.AdMessageInfoBase;
global using AdErrorInfo = daldevio::DaldeVio.Web2.Models.AdErrorInfo;
global using AdCloseInfo = daldevio::DaldeVio.Web2.Models.AdCloseInfo;

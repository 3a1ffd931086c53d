extern alias agent;
extern alias legacy;

// 048 brings the newer kit (007) that holds the same wrapper; this agent calls the older one (136).
global using ELRILIASharp = legacy::LibELRILIASharp.ELRILIASharp;
global using ExchangeThirdAuthLoginBufferEventArgs = legacy::LibELRILIASharp.EventArgs.ExchangeThirdAuthLoginBufferEventArgs;
// The third-login window is 048's and takes 048's sign-in types (the same values as this agent's).
global using AgentThirdType = agent::BelvaTra.LoginAgent.LoginProxyService.ThirdType;

extern alias homepage;

// The subscriber struct of the older list protocol (HYMPList.cs) is 156's.
global using SubscriberStat = homepage::ZENTERIX.SubscriberStat;

namespace Zenterix.WatchFrame.GambleView
{
    // A quiz's state (iGameStats): the view model takes 3 and 4 as ended, the open-round window refuses paused or
    // ended ones. The open state has no value in the code: 1, between none and those.
    public enum EGambleState
    {
        GambleIn = 1
    }

    // The odds type of an open round; the only one the pane sends, numbered 0.
    public enum ELocalBettingOddsType
    {
        ELocalBettingOddsTypeFenqi = 0
    }

    // The open-round answer codes the window tells apart; 0 is success. No values in the code: numbered from 1.
    public enum ELocalBettingResult
    {
        ELocalBettingResultNo = 1,
        ELocalBettingResultBlack = 2,
        ELocalBettingResultOverDayNum = 3,
        ELocalBettingResultOverNum = 4,
        ELocalBettingResultOverDayAmount = 5
    }

    // Noble levels: 0 is none (the window's default); the top one has no value in the code: 7, a guess.
    public enum ENobleLevel
    {
        ENobleLevelOne = 1,
        ENobleLevelMax = 7
    }

    // A noble's state: the window's default, a non-member, is inactive (0).
    public enum ENobleUserStatus
    {
        ENobleUserStatus_Inactive = 0
    }

    // The side of a quiz, as the bet buttons send it: 1 for A and 0 for B.
    public enum EUnitName
    {
        UnitB = 0,
        UnitA = 1
    }
}

namespace ZENTERIX
{
    // The room manager's roles under the names this pane gives them. 140's DataEnum.cs, which gives the
    // guild positions, auditor and mute actions this pane uses, holds no enum of these roles (its
    // EAuditorUserType is another one: super, normal and muted users); see the README.
    public enum EAuditorUserType
    {
        EAUT_NOT_AUDITOR = 0,
        EAUT_AUDITOR = 1,
        EAUT_PRESIDENT = 2,
        EAUT_GUARD = 3,
        EAUT_DEMO_AUDITOR = 4,
        EUT_ADMIN = 5,
        EUT_GUILD = 6,
        EUT_MODERATOR = 7
    }
}

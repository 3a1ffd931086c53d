namespace Zenterix.LivesModel
{
    // The code gives no values: ViewIndicator is numbered from 0; MarkPOS takes the corner-mark
    // slots the other list pages read (1 the top-left TV mark, 4 the audience count); TagTypeFlag's
    // 2 is the tag with children that GamePageTagCtrl tests for.
    public enum ViewIndicator
    {
        IND_DATA = 0,
        IND_LOADING = 1,
        IND_NODATA = 2,
        IND_NETFAILED = 3,
    }

    public enum MarkPOS
    {
        ZENTERIX_LEVEL = 1,
        VIDEO_POPULARITY = 4,
    }

    public enum TagTypeFlag
    {
        SINGLE_TAG = 0,
        DOUBLE_CLASS_TAG = 2,
    }
}

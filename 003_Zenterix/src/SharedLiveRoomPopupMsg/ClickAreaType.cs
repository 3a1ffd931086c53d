/*
 * Tells which part of a card was clicked: its body or its right-side button.
 */
namespace SharedLiveRoomPopupMsg{
    public enum ClickAreaType
    {
        kBody, //卡片本体
        kButton, //右侧按钮
    }
}

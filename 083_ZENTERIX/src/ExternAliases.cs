extern alias chatview;

// The chat view's emoji types (140), which the emoji panel fills with paths and tags.
global using EmojiType = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.EmojiType;
global using EmojiConverter = chatview::Zenterix.ChatView.Converter.EmojiConverter;
global using LocalPathToImageConvertForDynamicEmoji = chatview::Zenterix.ChatView.Converter.LocalPathToImageConvertForDynamicEmoji;
// The tag-to-text table the barrage reads (070).
global using EmojiStrConverter = Zenterix.WatchPageEx.ToolWnd.Module.Barrage.EmojiStrConverter;

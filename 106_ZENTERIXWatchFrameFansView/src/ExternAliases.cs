extern alias chatview;

// The badge structs the pane reads, from the parts that compile them.
global using BadgeInfo = chatview::ZENTERIX.BadgeInfo;
global using FaithPresenter = chatview::ZENTERIX.FaithPresenter;
global using FaithBadgeItem = chatview::ZENTERIX.FaithBadgeItem;
global using BadgeItemRsp = chatview::ZENTERIX.BadgeItemRsp;

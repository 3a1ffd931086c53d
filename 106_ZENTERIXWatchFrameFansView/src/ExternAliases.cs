extern alias chatview;
extern alias rankview;

// The badge structs the pane reads, from the parts that compile them.
global using BadgeInfo = chatview::ZENTERIX.BadgeInfo;
global using FaithPresenter = chatview::ZENTERIX.FaithPresenter;
global using FaithBadgeItem = rankview::ZENTERIX.FaithBadgeItem;
global using BadgeItemRsp = rankview::ZENTERIX.BadgeItemRsp;

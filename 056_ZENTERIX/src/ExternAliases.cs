extern alias chatview;

global using BadgeInfo = chatview::ZENTERIX.BadgeInfo;

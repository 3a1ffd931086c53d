// Types the .2 page names that other parts build: 156 (Zenterix.HomePage, with its game category manager), 176 (the
// older list protocol, with FilterTag.sParentTagId) and 086 (157's QuaneRex.cs) are referenced under aliases, as their
// copies clash with 139/096/168.
extern alias homepage;
extern alias livespage;
extern alias teldavio;
extern alias daldevio;
global using GameInfoItem = homepage::Zenterix.HomePage.Model.GameInfoItem;
global using VideoLineItem = homepage::Zenterix.HomePage.Model.VideoLineItem;
global using VideoStreamItem = homepage::Zenterix.HomePage.Model.VideoStreamItem;
global using VideoStartInfo = homepage::Zenterix.HomePage.Model.VideoStartInfo;
global using FilterTag = livespage::ZENTERIX.FilterTag;
global using StreamInfo = teldavio::QuaneRex.StreamInfo;
global using Subscriber = daldevio::ZENTERIX.Subscriber;
global using kProcessToServer = homepage::QuaneRex.kProcessToServer;
global using GameCategoryManager = homepage::Zenterix.HomePage.Model.GameCategoryManager;
global using CategoryItem = homepage::Zenterix.HomePage.Model.CategoryItem;
global using CategoryGameItemInfo = homepage::Zenterix.HomePage.Model.CategoryGameItemInfo;
namespace Zenterix.ViewFrame.HomePageEx.Model.Enum { }

using System.Runtime.CompilerServices;

// The watch page (183) builds the PlayMatchVod it hands the video player from 004's struct, compiled here.
[assembly: InternalsVisibleTo("Zenterix.WatchPage")]
[assembly: InternalsVisibleTo("Zenterix.JiaoYouOrder")]
[assembly: InternalsVisibleTo("Zenterix.VideoPlayer")]
[assembly: InternalsVisibleTo("Zenterix.PropModule")]
[assembly: InternalsVisibleTo("SynoTec")]

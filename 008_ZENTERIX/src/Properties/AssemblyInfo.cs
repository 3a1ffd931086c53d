using System.Runtime.CompilerServices;

// The older DaldeVio shell (027, DaldeVio.Legacy) hands the WeChat game ad to its plug-in as this part's WxGameAdvJson.
[assembly: InternalsVisibleTo("DaldeVio.Legacy")]

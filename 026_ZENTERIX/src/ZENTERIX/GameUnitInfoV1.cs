#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 竞猜项信息
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameUnitInfoV1 : JceStruct 
    {
        public GameUnitInfoV1()
        {
        }

        int _iGameUnitId = 0;
        string _sGameUnitName = "";
        int _iBetOdds = 0;
        int _iBetExchangeAmount = 0;
        long _lBetExchangeAmount = 0L;

        public int iGameUnitId 
        {
            get {
                return _iGameUnitId
                ;}
            set {
                _iGameUnitId = value;
            }
        }
        public string sGameUnitName 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sGameUnitName
                ;}
            set {
                _sGameUnitName = value;
            }
#endif
        }
        public int iBetOdds 
        {
            get {
                return _iBetOdds
                ;}
            set {
                _iBetOdds = value;
            }
        }
        public int iBetExchangeAmount 
        {
            get {
                return _iBetExchangeAmount
                ;}
            set {
                _iBetExchangeAmount = value;
            }
        }
        public long lBetExchangeAmount 
        {
            get {
                return _lBetExchangeAmount
                ;}
            set {
                _lBetExchangeAmount = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameUnitId, 0);
            _os.Write(sGameUnitName, 1, true);
            _os.Write(iBetOdds, 2);
            _os.Write(iBetExchangeAmount, 3);
            _os.Write(lBetExchangeAmount, 4);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            iGameUnitId = _is.Read(iGameUnitId, 0, false);
            sGameUnitName = _is.Read(sGameUnitName, 1, false);
            iBetOdds = _is.Read(iBetOdds, 2, false);
            iBetExchangeAmount = _is.Read(iBetExchangeAmount, 3, false);
            lBetExchangeAmount = _is.Read(lBetExchangeAmount, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGameUnitId, "iGameUnitId");
            _ds.Display(this.sGameUnitName, "sGameUnitName");
            _ds.Display(this.iBetOdds, "iBetOdds");
            _ds.Display(this.iBetExchangeAmount, "iBetExchangeAmount");
            _ds.Display(this.lBetExchangeAmount, "lBetExchangeAmount");
        }
    }
}
#pragma warning restore 612

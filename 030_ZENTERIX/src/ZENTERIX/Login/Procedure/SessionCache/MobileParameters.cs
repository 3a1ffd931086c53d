/*
 * Phone login input shared by the mobile procedures, holding the number, SMS code and the two auth
 * codes with their continuation callbacks.
 */
using System;

namespace Zenterix.Login.Procedure.SessionCache
{
    internal class MobileParameters: IGetCodeAuthCodeParameters, ILoginAuthCodeParameters
    {
        public string CountryCode { get; set; }
        public string MobileNumber { get; set; }
        public string SmsCode { get; set; }
        public string GetCodeAuthCode { get; set; }
        public Action ActGetCodeAuthCodeNext { get; set; }
        public string LoginAuthCode { get; set; }
        public Action ActLoginAuthCodeNext { get; set; }

        public bool IsEmptyMobileNumber => string.IsNullOrEmpty(MobileNumber);
        public bool IsEmptySmsCode => string.IsNullOrEmpty(SmsCode);
        
        public string FullMobileNumber => GetFullMobileNumber();

        /// <summary>
        /// Joins country code and number and strips leading '+'. Any code other than exactly "+086"
        /// gets a "00" prefix: "+1" with "5551234" gives "0015551234", while "+086" with "12345"
        /// gives "08612345".
        /// </summary>
        private string GetFullMobileNumber()
        {
            // 国内特殊处理
            var fullMobileNumber = (CountryCode + MobileNumber).TrimStart('+');
            if (CountryCode != "+086")
            {
                fullMobileNumber = "00" + fullMobileNumber;
            }

            return fullMobileNumber;
        }
    }
}

namespace huyapublic
{
    public class PublicDef
    {
        // The answer code that asks for the user's safety verification (929, as the other parts test it).
        public enum PublicErrorCode
        {
            ams_sdk_signature_limited_exp = 929,
        }
    }
}

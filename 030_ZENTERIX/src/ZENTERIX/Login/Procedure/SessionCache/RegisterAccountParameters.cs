/*
 * Registration input that adds a password to the mobile parameters, with emptiness checks and a
 * password rule check.
 */
using System;
using System.Linq;
using BelvaTra.Log;

namespace Zenterix.Login.Procedure.SessionCache
{
    internal class RegisterAccountParameters: MobileParameters
    {
        public string Password { get; set; }
        
        public bool IsEmptyPassword => string.IsNullOrEmpty(Password);

        public bool IsValidAccount => !IsEmptyMobileNumber &&
                                      !IsEmptySmsCode &&
                                      !IsEmptyPassword;

        public bool IsValidPassword => CheckPasswordRight();

        /// <summary>
        /// Accepts 6 to 20 characters containing at least one ASCII digit and one ASCII letter,
        /// without being all digits or all letters. For example, "abc123" passes, while "abcdef"
        /// and "123456" fail. A null Password throws inside the try and yields false.
        /// </summary>
        private bool CheckPasswordRight()
        {
            try
            {
                if (Password.Length < 6 || Password.Length > 20)
                {
                    return false;
                }

                var digitCount = Password.Count(t => t >= '0' && t <= '9');
                if (digitCount == 0 || digitCount == Password.Length)
                {
                    return false;
                }

                var characterCount = Password.Count(t => t >= 'a' && t <= 'z' || t >= 'A' && t <= 'Z');
                return characterCount != 0 && characterCount != Password.Length;
            }
            catch(Exception e)
            {
                Logging.Impl.Exception($"Check Password Error! exception=>{e}");
                return false;
            }
        }
    }
}

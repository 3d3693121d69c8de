using System.Reflection;

namespace Data
{
    /// <summary>
    /// The responses' error codes. They are int constants that compare with a response's
    /// ErrorCode; (ErrorCode)code gives a value whose ToString is the constant's name.
    /// </summary>
    public class ErrorCode
    {
        public const int ERR_Success = 0;
        public const int ERR_Exception = 1;
        public const int ERR_AccountExist = 2;
        public const int ERR_AccountOrPasswordError = 3;
        public const int ERR_AreaNotOpen = 4;
        public const int ERR_KeyError = 5;
        public const int ERR_PlayerNotExist = 6;
        public const int ERR_NameExist = 7;
        public const int ERR_NotEnoughAsset = 8;
        public const int ERR_GuildJoinCondition = 9;

        private readonly int code;

        private ErrorCode(int code)
        {
            this.code = code;
        }

        public static explicit operator ErrorCode(int code)
        {
            return new ErrorCode(code);
        }

        public override string ToString()
        {
            foreach (FieldInfo field in typeof(ErrorCode).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((int)field.GetRawConstantValue() == code)
                {
                    return field.Name;
                }
            }
            return code.ToString();
        }
    }
}

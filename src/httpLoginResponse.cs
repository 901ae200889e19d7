using System;

/// <summary>
/// The account server's answer to the login form: ErrCode 200 and the token in Data.Code.
/// </summary>
[Serializable]
public class httpLoginResponse
{
    public int ErrCode;
    public LoginData Data;

    [Serializable]
    public class LoginData
    {
        public string Code;
    }
}

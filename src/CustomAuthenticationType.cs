/// <summary>Options for authentication modes.</summary>
public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    /// <summary>
    /// None is 255, the top byte value, set apart from the real modes.
    /// </summary>
    None = byte.MaxValue,
}

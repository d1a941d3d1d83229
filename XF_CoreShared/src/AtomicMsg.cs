/// <summary>
/// This struct will contain the intact raw byte[] of a Q15 Received Message
/// </summary>
public struct AtomicMsg
{
    /// <summary>
    /// data may be longer than the message; len holds the valid byte count.
    /// </summary>
    public byte[] data;
    public int len;
}

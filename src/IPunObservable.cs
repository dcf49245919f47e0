/// <summary>
/// Defines the OnPhotonSerializeView method to make it easy to implement for observed components.
/// </summary>
public interface IPunObservable
{
    /// <summary>
    /// Observed components (those assigned to a PhotonView.ObservedComponents list or set via PhotonView.observed) are called via this method in intervals.
    /// Each PUN-update, this method is called for PhotonView.observed (if some component was set but not implementing IPunObservable, an error is logged)
    /// </summary>
    /// <remarks>
    /// Implementing this method, you can customize which data a PhotonView regularly synchronizes.
    /// Your code defines what is being sent (content) and how your data is used by receivers (interpretation).
    ///
    /// Implement this method as "writer" (sender of updates):
    /// <pre><code>
    /// if (stream.isWriting)
    /// {
    ///     // Data to Send
    ///     stream.SendNext(this.someValue)
    /// }
    /// else
    /// {
    ///     // Data to receive:
    ///     this.someValue = (int) stream.ReceiveNext();
    /// }
    /// </code></pre>
    ///
    /// If you have more than one variable per component you can also use the stream to flow more data.
    ///
    /// <pre><code>
    /// if (stream.isWriting)
    /// {
    ///     stream.SendNext(this.someValue);
    ///     stream.SendNext(this.anotherValue);
    /// }
    /// else
    /// {
    ///     this.someValue = (int) stream.ReceiveNext();
    ///     this.anotherValue = (float) stream.ReceiveNext();
    /// }
    /// </code></pre>
    ///
    /// If you relay on the order of values etc. it might be better to implement a small (de)serialization protocol (with a version number) as byte[].
    /// </remarks>
    /// <param name="stream">Write or read data for the stream. Check .isWriting on this stream ;)</param>
    /// <param name="info">Gives you some context for this specific update. Sender and time for example.</param>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

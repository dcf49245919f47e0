/// <summary>Event methods for the TurnManager utility.</summary>
public interface IPunTurnManagerCallbacks
{
    /// <summary>Called when a turn begins (Master Client gets updates per PhotonPlayer.Finished).</summary>
    void OnTurnBegins(int turn);

    /// <summary>When a PhotonPlayer finished a turn (includes the action/move/decision).</summary>
    /// <remarks>
    /// For this callback, the Master Client also gets the message that a turn is finished.
    /// </remarks>
    void OnTurnCompleted(int turn);

    /// <summary>When a PhotonPlayer made a (turn) move (which is allowed to affect game state).</summary>
    void OnPlayerMove(PhotonPlayer player, int turn, object move);

    /// <summary>When a PhotonPlayer is finished with turn (ready to end turn, can't do more moves).</summary>
    /// <remarks>
    /// Note: It's allowed to leave this turn's actions incomplete and already say you're finished (being done with your decision).
    /// This can be useful in card games: You're ready before all are ready.
    /// </remarks>
    void OnPlayerFinished(PhotonPlayer player, int turn, object move);

    /// <summary>Called by Master Client when the turn is going to end automatically (if turnduration is > 0). Good point to decide your turn.</summary>
    /// <remarks>This is only called for the Master Client.</remarks>
    void OnTurnTimeEnds(int turn);
}

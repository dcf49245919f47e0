/*
 * Five movement states, numbered 0 to 4 in declared order, from Idle to Jumping.
 */
using ExitGames.Client.Photon;


public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping,
}

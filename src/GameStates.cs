/*
 * Serializable states of a level: playing, paused, failed and completed.
 */
using System;

[Serializable]
public enum GameStates
{
    PLAY,
    PAUSED,
    FAILED,
    COMPLETED
}

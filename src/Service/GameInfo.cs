/*
 * Shared game-flow types: a serializable game-over record naming the member, a main and a second
 * reason and a free-text detail, plus enums for game state, members, ending types and game modes.
 */
using System;
using Ludiq;
using UnityEngine;
using Undying.Service;


namespace Undying.Service
{
    [Serializable]
    public struct GameOverInfo
    {
        public MemberType memberType;
        public GameOverReason reason;
        public GameOverReason secondReason;
        public string detail;
    }

    [RenamedFrom("GameState")]
    public enum GameState
    {
        Loading,
        LevelPrepare,
        LevelStart,
        LevelPerformance,
        LevelNormal,
        LevelExit,
        GameOver,
        EndingSpecial
    }      

    public enum MemberType
    {
        Anling,
        Cody
    }

    public enum GameOverReason
    {
        None
    }

    public enum EndGameType
    {
        None
    }

    public enum GameModeType
    {
        None
    }
}

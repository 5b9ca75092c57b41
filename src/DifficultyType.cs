/*
 * Difficulty levels valued one to five, with Custom last.
 */
using Undying.Battle;
using UnityEngine;

namespace Undying
{
    public enum DifficultyType
    {
        Easy = 1,
        Normal = 2,
        Hard = 3,
        ExtremelyDifficult = 4,
        Custom = 5
    }
}

/*
 * Flag bits for special skills. None is 1, not 0, so it is itself a set bit.
 */
using System;

[Flags]
public enum SpecialSkill
{
    None = 1,
    FrozzenEnergy = 2,
    x2 = 4,
    x3 = 8,
    Energy = 16,
    Miss = 32
}

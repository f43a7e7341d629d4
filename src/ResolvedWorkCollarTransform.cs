/*
 * Holds a collar's offset, rotation in degrees and per-axis scale, which default to zero, zero and
 * 1.
 */
using Vintagestory.API.MathTools;

namespace HorsePlowMod
{
    public sealed class ResolvedWorkCollarTransform
    {
        public Vec3f Translation = new Vec3f();
        public Vec3f RotationDegrees = new Vec3f();
        public Vec3f Scale = new Vec3f { X = 1, Y = 1, Z = 1 };
    }
}

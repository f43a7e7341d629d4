using Vintagestory.API.MathTools;

namespace HorsePlowMod
{
    public sealed class ResolvedWorkCollarTransform
    {
        // Each part defaults to the identity, so a profile may leave it out.
        public Vec3f Translation = new Vec3f();
        public Vec3f RotationDegrees = new Vec3f();
        public Vec3f Scale = new Vec3f { X = 1, Y = 1, Z = 1 };
    }
}

/*
 * Holds one draft entity's collar fit. CreateEmergencyFallback gives a profile with an identity
 * transform: zero translation and rotation, and unit scale.
 */
namespace HorsePlowMod
{
    public sealed class ResolvedDraftEntityProfile
    {
        public ResolvedWorkCollarTransform WorkCollarTransform;

        public static ResolvedDraftEntityProfile CreateEmergencyFallback()
        {
            return new ResolvedDraftEntityProfile { WorkCollarTransform = new ResolvedWorkCollarTransform() };
        }
    }
}

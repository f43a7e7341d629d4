/*
 * Builds the shape an entity wears for this collar item, fitted to that entity. GetShape loads the
 * collar shape asset and clones it, leaving the loaded shape unchanged. It then asks the mod
 * system for the entity's draft profile and its collar transform, using an emergency fallback
 * profile when none is found. Every root element is put under one new wrapper element that carries
 * this transform. The wrapped clone is then prepared for step parenting and its references are
 * resolved.
 */
using Vintagestory.API.Client;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Server;
using Vintagestory.API.MathTools;

namespace HorsePlowMod
{
    public sealed class ItemWorkCollar : Item, IWearableShapeSupplier
    {
        public Shape GetShape(ItemStack stack, Entity forEntity, string texturePrefixCode)
        {
            var api = forEntity?.World?.Api;
            // A null return means no shape is available, which happens without an entity world or
            // a stack.
            if (api == null || stack == null) return null;

            var baseShape = Shape.TryGet(api, AttachedShapePath);
            if (baseShape == null) return null;

            // Clone the shape for each call, then reparent the whole clone in one shot.
            var clone = baseShape.Clone();

            var transform = ResolveTransformForEntity(api, forEntity);
            WrapShapeWithTransformRoot(clone, transform);

            clone.SubclassForStepParenting(texturePrefixCode, 0f);
            clone.ResolveReferences(api.World.Logger, AttachedShapePath.ToShortString());

            return clone;
        }

        private static ResolvedWorkCollarTransform ResolveTransformForEntity(ICoreAPI api, Entity entity)
        {
            var system = api.ModLoader.GetModSystem<HorsePlowModSystem>();
            // Either the mod system or the profile can be missing; the null-conditional chain then
            // leaves transform null.
            var draft = system?.ResolveDraftProfile(entity);
            var transform = draft?.WorkCollarTransform;

            // Safety fallback only; normal path uses profile resolution above.
            if (transform == null)
            {
                transform = ResolvedDraftEntityProfile.CreateEmergencyFallback().WorkCollarTransform;
            }

            return transform;
        }

        private static void WrapShapeWithTransformRoot(Shape shape, ResolvedWorkCollarTransform transform)
        {
            // Without elements or a transform, the shape stays unwrapped.
            if (shape?.Elements == null || shape.Elements.Length == 0 || transform == null)
            {
                return;
            }

            // Build a wrapper element that carries the runtime transform and parents the original roots.
            // This preserves shape-authored transforms while allowing calibration-driven visual fit.
            var originalRoots = shape.Elements;
            // From and To are the same point, so the wrapper has zero size; rotation and scale
            // pivot at the translation, e.g. translation (0, 2, 0) gives From = To =
            // RotationOrigin = (0, 2, 0).
            var wrapper = new ShapeElement
            {
                Name = "horseplow-workcollar-transform-root",
                StepParentName = originalRoots[0]?.StepParentName,
                From = new double[] { transform.Translation.X, transform.Translation.Y, transform.Translation.Z },
                To = new double[] { transform.Translation.X, transform.Translation.Y, transform.Translation.Z },
                RotationOrigin = new double[] { transform.Translation.X, transform.Translation.Y, transform.Translation.Z },
                RotationX = transform.RotationDegrees.X,
                RotationY = transform.RotationDegrees.Y,
                RotationZ = transform.RotationDegrees.Z,
                ScaleX = transform.Scale.X,
                ScaleY = transform.Scale.Y,
                ScaleZ = transform.Scale.Z,
                Children = originalRoots
            };

            // Null roots are skipped; every other root now reports the wrapper as its parent.
            foreach (var root in originalRoots)
            {
                if (root != null)
                {
                    root.ParentElement = wrapper;
                }
            }

            // The original roots remain only as children of the wrapper.
            shape.Elements = new[] { wrapper };
        }

        private static readonly AssetLocation AttachedShapePath =
            new AssetLocation("horseplow", "shapes/item/workcollar.json");
    }
}

/*
 * Runs the mod through the stub game and checks the collar shape it supplies. One test covers a
 * listed entity's fitted root element, and the other covers an unlisted entity and a null stack.
 */
using System;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Xunit;

namespace HorsePlowMod.Tests
{
    public sealed class ItemWorkCollarTests
    {
        /// <summary>
        /// Builds a fresh stub game for each call, so no loaded profiles or registered classes
        /// carry over between tests.
        /// </summary>
        private static Shape Wear(string entityCode, ItemStack stack)
        {
            var api = new StubGame();
            api.Start(new HorsePlowModSystem());
            var item = (IWearableShapeSupplier)Activator.CreateInstance(api.ItemClasses["ItemWorkCollar"]);
            return item.GetShape(stack, new Entity { World = api, Code = new AssetLocation("game", entityCode) }, "");
        }

        [Fact]
        public void WornCollarCarriesTheProfileFit()
        {
            var root = Assert.Single(Wear("horse-draft", new ItemStack()).Elements);
            Assert.Equal(new double[] { 0, 6.5, -3 }, root.From);
            Assert.Equal(-15, root.RotationX);
            Assert.Equal("Neck", root.StepParentName);
            // Every child must point back at the root, so the parent links must be set on the
            // returned shape.
            Assert.All(root.Children, child => Assert.Same(root, child.ParentElement));
        }

        [Fact]
        public void UnknownEntityAndMissingStack()
        {
            var root = Assert.Single(Wear("wolf", new ItemStack()).Elements);
            // A ScaleX of 1 equals the unit scale that a new ResolvedWorkCollarTransform holds.
            Assert.Equal(1, root.ScaleX);
            // A null stack must give a null shape even for an entity that has a profile.
            Assert.Null(Wear("horse-draft", null));
        }
    }
}

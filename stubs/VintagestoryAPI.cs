// A plain stand-in for the game's API, with StubGame for the game's side: only what the mod calls.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Vintagestory.API.Common.Entities;

namespace Vintagestory.API.Client
{
    public interface ICoreClientAPI
    {
    }
}

namespace Vintagestory.API.Server
{
    public interface ICoreServerAPI
    {
    }
}

namespace Vintagestory.API.MathTools
{
    public sealed class Vec3f
    {
        public float X, Y, Z;
    }
}

namespace Vintagestory.API.Common.Entities
{
    public class Entity
    {
        public StubGame World;
        public AssetLocation Code;
    }
}

namespace Vintagestory.API.Common
{
    public interface ICoreAPI
    {
        StubGame World { get; }
        StubGame ModLoader { get; }
        StubGame Assets { get; }
        void RegisterItemClass(string className, Type itemType);
    }

    public interface IWearableShapeSupplier
    {
        Shape GetShape(ItemStack stack, Entity forEntity, string texturePrefixCode);
    }

    public abstract class ModSystem
    {
        /// <summary>
        /// Start is abstract here, so every subclass must override it, unlike the game's ModSystem,
        /// where Start is virtual with an empty body.
        /// </summary>
        public abstract void Start(ICoreAPI api);
    }

    public class Item
    {
    }

    public sealed class ItemStack
    {
    }

    public sealed class AssetLocation
    {
        public readonly string Domain, Path;

        public AssetLocation(string domain, string path)
        {
            Domain = domain;
            Path = path;
        }

        public string ToShortString() => Domain + ":" + Path;
    }

    public sealed class ShapeElement
    {
        public string Name, StepParentName;
        public double[] From, To, RotationOrigin;
        public double RotationX, RotationY, RotationZ, ScaleX = 1, ScaleY = 1, ScaleZ = 1;
        public ShapeElement[] Children;

        [JsonIgnore] public ShapeElement ParentElement;
    }

    public sealed class Shape
    {
        public ShapeElement[] Elements;

        public static Shape TryGet(ICoreAPI api, AssetLocation location) => api.Assets.Get<Shape>(location);

        public Shape Clone() => JsonConvert.DeserializeObject<Shape>(JsonConvert.SerializeObject(this));

        // Both serve the game's renderer, which is not rebuilt: no-ops.
        public void SubclassForStepParenting(string texturePrefixCode, float depthOffset)
        {
        }

        public void ResolveReferences(TextWriter logger, string requestLocation)
        {
        }
    }

    // The game's side, which is also the world, the mod loader and the asset manager.
    public sealed class StubGame : ICoreAPI
    {
        private readonly List<ModSystem> modSystems = new();
        public readonly Dictionary<string, Type> ItemClasses = new();

        public ICoreAPI Api => this;
        public StubGame World => this;
        public StubGame ModLoader => this;
        public StubGame Assets => this;
        public TextWriter Logger => Console.Error;

        public void Start(ModSystem modSystem)
        {
            modSystems.Add(modSystem);
            modSystem.Start(this);
        }

        public T GetModSystem<T>() where T : ModSystem => (T)modSystems.Find(system => system is T);

        public void RegisterItemClass(string className, Type itemType) => ItemClasses[className] = itemType;

        public T Get<T>(AssetLocation location)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "assets", location.Domain, location.Path);
            // A missing file gives default here (null for a class such as Shape or the profile
            // table), unlike the game's asset manager, whose Get throws when the asset does not
            // exist.
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : default;
        }
    }
}

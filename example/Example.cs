#:project ../src/HorsePlowMod.csproj
// The start: plays the game through stubs/ and prints the collar's shape on the entity code given.
using HorsePlowMod;
using Newtonsoft.Json;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;

var api = new StubGame();
api.Start(new HorsePlowModSystem());
var item = (IWearableShapeSupplier)Activator.CreateInstance(api.ItemClasses["ItemWorkCollar"]);
var entity = new Entity { World = api, Code = new AssetLocation("game", args[0]) };
Console.WriteLine(JsonConvert.SerializeObject(item.GetShape(new ItemStack(), entity, ""), Formatting.Indented));

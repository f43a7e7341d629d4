/*
 * Registers the work-collar item class and loads a table of draft profiles from the horseplow
 * domain's config/draftprofiles.json. ResolveDraftProfile then looks entities up in that table, so
 * Start must run before it.
 */
using System.Collections.Generic;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;

namespace HorsePlowMod
{
    public sealed class HorsePlowModSystem : ModSystem
    {
        private Dictionary<string, ResolvedDraftEntityProfile> profiles;

        public override void Start(ICoreAPI api)
        {
            api.RegisterItemClass("ItemWorkCollar", typeof(ItemWorkCollar));
            profiles = api.Assets.Get<Dictionary<string, ResolvedDraftEntityProfile>>(
                new AssetLocation("horseplow", "config/draftprofiles.json"));
        }

        public ResolvedDraftEntityProfile ResolveDraftProfile(Entity entity)
        {
            // Only the entity code's path is the key, so the domain is ignored: game:horse-draft
            // and any other domain's horse-draft give the same profile, and an unlisted path gives
            // null.
            return profiles.GetValueOrDefault(entity.Code.Path);
        }
    }
}

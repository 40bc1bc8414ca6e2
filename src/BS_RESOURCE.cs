/*
 * Declares a fixed catalog of shared Unity assets as static read-only ResourcePool.Asset objects,
 * one field per asset. Each is built from a category, an integer, its own field name, a resource
 * path, a 32-character hex identifier, a type-name string and null. C# static field initialization
 * creates the fields in declaration order, before the class's static fields are first touched;
 * calling Init forces that and records it in the initialized flag. Entries are grouped by asset
 * type (GameObject, Material, Shader, SpriteAtlas, TextAsset, Texture2D) and sorted by name within
 * each group, ignoring case, and every entry uses RESOURCE_CATEGORY.SHARED with null as its last
 * argument.
 */
using UnityEngine;


[ResourcePool]
public static class BS_RESOURCE {

    /// <summary>
    /// Writing to initialized is a static field access, so the runtime completes the type's field
    /// initializers first. By the time Init returns, every asset field below holds its constructed
    /// object. Calling it again only rewrites true.
    /// </summary>
    public static void Init()
    {
        initialized = true;
    }

    /// <summary>
    /// Starts false from its own initializer and becomes true only through Init, so it reports
    /// whether Init has run, not whether any asset has been loaded. Because it is declared above
    /// the asset fields, its initializer runs before theirs.
    /// </summary>
    public static bool initialized = false;
    /// <summary>
    /// Each argument list mirrors its field: the third argument repeats the field name exactly, and
    /// the type-name string matches the generic argument, so a new entry must keep all three in
    /// step. The field's declared type is the base ResourcePool.Asset, so code using the field
    /// works with the base type even though the object is an Asset&lt;GameObject&gt;.
    /// </summary>
    public static readonly ResourcePool.Asset AppearEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "AppearEffect_GameObject", "Effects/AppearEffect", "f43655e672fef034586ec3abb2fabaae", "GameObject", null);
    public static readonly ResourcePool.Asset Arrow_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "Arrow_GameObject", "Projectiles/Arrow", "33319a04d64404591a6ad4c51c4db6d0", "GameObject", null);
    public static readonly ResourcePool.Asset BombExplosionEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "BombExplosionEffect_GameObject", "Effects/BombExplosionEffect", "230cf299dc9ea2b46bb8e6e136e370a8", "GameObject", null);
    public static readonly ResourcePool.Asset Boulder_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "Boulder_GameObject", "Projectiles/Boulder", "06335dc4573dc4923ba34bd8df9fec9c", "GameObject", null);
    public static readonly ResourcePool.Asset BurnEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "BurnEffect_GameObject", "Effects/BurnEffect", "52d0fdee633304a56858ec7d43cabe5b", "GameObject", null);
    /// <summary>
    /// Paths in the GameObject group are relative, with a folder prefix such as Effects/,
    /// Projectiles/, Gachas/, UI/ or Misc/ before the asset name. Nested UI entries such as
    /// UI/Skull/HudSkull and UI/TutorialHand/TutorialHand carry their full subfolder chain.
    /// </summary>
    public static readonly ResourcePool.Asset CatapultProjectileTrailEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "CatapultProjectileTrailEffect_GameObject", "Effects/CatapultProjectileTrailEffect", "1cb8388ee0ddbf141816b81c68e01841", "GameObject", null);
    public static readonly ResourcePool.Asset DeathEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "DeathEffect_GameObject", "Effects/DeathEffect", "77f1f118372954676ba9107806ca7335", "GameObject", null);
    /// <summary>
    /// The _b suffix belongs to the asset's own name and is carried unchanged into both the name
    /// argument and the path.
    /// </summary>
    public static readonly ResourcePool.Asset EffectCoinExplosion_b_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "EffectCoinExplosion_b_GameObject", "Effects/EffectCoinExplosion_b", "ec21b9ea3471f41238b4abd7c06a0a49", "GameObject", null);
    public static readonly ResourcePool.Asset EffectSlidePuff_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "EffectSlidePuff_GameObject", "Effects/EffectSlidePuff", "daf2eb90ca91e784ab2b4768812a25f8", "GameObject", null);
    public static readonly ResourcePool.Asset FireExplosionEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "FireExplosionEffect_GameObject", "Effects/FireExplosionEffect", "fee56430d4465914982598ae3f6c0bba", "GameObject", null);
    public static readonly ResourcePool.Asset FrostExplosionEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "FrostExplosionEffect_GameObject", "Effects/FrostExplosionEffect", "e49decf8618af1f428f511efbe854fb5", "GameObject", null);
    public static readonly ResourcePool.Asset FrostTrapIdle_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "FrostTrapIdle_GameObject", "Effects/FrostTrapIdle", "f77693b92fc9d024cacd7acc4f13c96d", "GameObject", null);
    public static readonly ResourcePool.Asset Gacha_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "Gacha_GameObject", "Gachas/Gacha", "05adabcea43e547f692e06c9560576e8", "GameObject", null);
    public static readonly ResourcePool.Asset HudSkull_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "HudSkull_GameObject", "UI/Skull/HudSkull", "fc1e3cc59a082471ba69fa384dee38c4", "GameObject", null);
    public static readonly ResourcePool.Asset Knife_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "Knife_GameObject", "Projectiles/Knife", "558b98a61141243b69abbe217caa3d4f", "GameObject", null);
    public static readonly ResourcePool.Asset Shadow_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "Shadow_GameObject", "Misc/Shadow", "d4b7f4ac5d1e84d7aa3b73b1066d174c", "GameObject", null);
    public static readonly ResourcePool.Asset SmashEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "SmashEffect_GameObject", "Effects/SmashEffect", "14c5dbf34f91047e28f26509eab62276", "GameObject", null);
    public static readonly ResourcePool.Asset TutorialHand_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "TutorialHand_GameObject", "UI/TutorialHand/TutorialHand", "3fcc2a00063e244d091cf759d3275b43", "GameObject", null);
    public static readonly ResourcePool.Asset TutorialSkull_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "TutorialSkull_GameObject", "UI/TutorialSkull/TutorialSkull", "2c19782b5eae748ac971d288eb6cbb24", "GameObject", null);
    public static readonly ResourcePool.Asset VanishEffect_GameObject = new ResourcePool.Asset<GameObject>(RESOURCE_CATEGORY.SHARED, 0, "VanishEffect_GameObject", "Effects/VanishEffect", "7cebf0d26d21ddf45a89cc10a3fe4614", "GameObject", null);
    /// <summary>
    /// Materials start here; the generic argument switches to Material and the type-name string to
    /// "Material" together.
    /// </summary>
    public static readonly ResourcePool.Asset BsSplashMat_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "BsSplashMat_Material", "Splash/BsSplashMat", "857714edf09124219b495cd7a2f69a0a", "Material", null);
    public static readonly ResourcePool.Asset CharacterMaterial_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "CharacterMaterial_Material", "Units/CharacterMaterial", "77d32e9204f8b4163a0137f5daa076d7", "Material", null);
    /// <summary>
    /// This is the only entry in the catalog whose second argument is 1 rather than 0. The value is
    /// simply passed to the Asset constructor and is not interpreted in this class.
    /// </summary>
    public static readonly ResourcePool.Asset EffectFrozenMat_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 1, "EffectFrozenMat_Material", "Effects/EffectFrozenMat", "8186a53223d3947168b1fc176377d097", "Material", null);
    /// <summary>
    /// Lower-case names are sorted as if case were ignored, which places field_border between
    /// EffectFrozenMat and Grayscale.
    /// </summary>
    public static readonly ResourcePool.Asset field_border_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "field_border_Material", "SlideBase/Materials/field_border", "21d6fabf6b74b4d72a773d9963bb746b", "Material", null);
    public static readonly ResourcePool.Asset Grayscale_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "Grayscale_Material", "UI/SpecialMaterials/Grayscale", "d5ab8b11adba74b5a9f068c5bad7fe8e", "Material", null);
    public static readonly ResourcePool.Asset MiscMat_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "MiscMat_Material", "Misc/MiscMat", "d251d9bc2c9c7497d819fc3a4fef91f6", "Material", null);
    public static readonly ResourcePool.Asset Silhouette_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "Silhouette_Material", "UI/SpecialMaterials/Silhouette", "cce77e0249f024f94a809f1ff5bf9916", "Material", null);
    /// <summary>
    /// The four shader entries all sit under Shaders/ and share the BattleSlides prefix in both
    /// field name and path.
    /// </summary>
    public static readonly ResourcePool.Asset BattleSlidesColoredSilhouette_Shader = new ResourcePool.Asset<Shader>(RESOURCE_CATEGORY.SHARED, 0, "BattleSlidesColoredSilhouette_Shader", "Shaders/BattleSlidesColoredSilhouette", "d1785206c2e2d48dda7c7766991471c7", "Shader", null);
    public static readonly ResourcePool.Asset BattleSlidesGreyscale_Shader = new ResourcePool.Asset<Shader>(RESOURCE_CATEGORY.SHARED, 0, "BattleSlidesGreyscale_Shader", "Shaders/BattleSlidesGreyscale", "3f0b8b920d6d74b5599c74275fe43d03", "Shader", null);
    public static readonly ResourcePool.Asset BattleSlidesTerrain_Shader = new ResourcePool.Asset<Shader>(RESOURCE_CATEGORY.SHARED, 0, "BattleSlidesTerrain_Shader", "Shaders/BattleSlidesTerrain", "f647e80a351cc43d1b4faf9230dcd42e", "Shader", null);
    public static readonly ResourcePool.Asset BattleSlidesUILerpWhite_Shader = new ResourcePool.Asset<Shader>(RESOURCE_CATEGORY.SHARED, 0, "BattleSlidesUILerpWhite_Shader", "Shaders/BattleSlidesUILerpWhite", "abd33c2dcdd5248d8a7cd0f4a8141231", "Shader", null);
    /// <summary>
    /// This is the single SpriteAtlas entry. Only the UnityEngine namespace is imported, so the
    /// generic argument must spell out UnityEngine.U2D.SpriteAtlas, while the type-name string uses
    /// the short name SpriteAtlas.
    /// </summary>
    public static readonly ResourcePool.Asset SkullAtlas_SpriteAtlas = new ResourcePool.Asset<UnityEngine.U2D.SpriteAtlas>(RESOURCE_CATEGORY.SHARED, 0, "SkullAtlas_SpriteAtlas", "Units/Skulls/SkullAtlas", "c270bac4b467e49ce86c96fd8b88dd9e", "SpriteAtlas", null);
    /// <summary>
    /// Each of the three TextAsset entries shares its path (UI/banner_atlas, UI/ui_atlas,
    /// UI/unit_icons) with a Texture2D entry further down. Each pair differs only in generic type,
    /// type-name string, field name and identifier, so a lookup by path alone cannot tell its two
    /// members apart.
    /// </summary>
    public static readonly ResourcePool.Asset banner_atlas_TextAsset = new ResourcePool.Asset<TextAsset>(RESOURCE_CATEGORY.SHARED, 0, "banner_atlas_TextAsset", "UI/banner_atlas", "f5fe0ab9984b94bf2bb833dc5af764c5", "TextAsset", null);
    public static readonly ResourcePool.Asset ui_atlas_TextAsset = new ResourcePool.Asset<TextAsset>(RESOURCE_CATEGORY.SHARED, 0, "ui_atlas_TextAsset", "UI/ui_atlas", "764fbd1dfeed94e229d846e4267f7550", "TextAsset", null);
    public static readonly ResourcePool.Asset unit_icons_TextAsset = new ResourcePool.Asset<TextAsset>(RESOURCE_CATEGORY.SHARED, 0, "unit_icons_TextAsset", "UI/unit_icons", "c4beb5d73a1564af092ec968258c48d7", "TextAsset", null);
    /// <summary>
    /// Texture2D entries begin here and run to the end of the class; this one pairs with
    /// banner_atlas_TextAsset on the same path.
    /// </summary>
    public static readonly ResourcePool.Asset banner_atlas_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "banner_atlas_Texture2D", "UI/banner_atlas", "430b23f688df64023823e268cf552d2c", "Texture2D", null);
    /// <summary>
    /// Shares the field_border base name with field_border_Material but points at a different path:
    /// SlideBase/field_border rather than SlideBase/Materials/field_border.
    /// </summary>
    public static readonly ResourcePool.Asset field_border_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_border_Texture2D", "SlideBase/field_border", "f52920793ac1b4c29b77c5d7bb460840", "Texture2D", null);
    /// <summary>
    /// From here the battlefield textures come in four sets (desert, gloomy, pineforest, snow),
    /// each with the same five parts: crack, decorations, mask, texture1 and texture2. Their paths
    /// begin with Assets/Project/BattleSlides/Slides/ followed by a title-case Field_ folder, a
    /// longer form than the relative paths used by the other entries.
    /// </summary>
    public static readonly ResourcePool.Asset field_desert_crack_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_desert_crack_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Desert/field_desert_crack", "174be1cb6547342e780e093a7135afc0", "Texture2D", null);
    public static readonly ResourcePool.Asset field_desert_decorations_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_desert_decorations_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Desert/field_desert_decorations", "44d801f5aaa954a4d8aa8d0bb69db3e8", "Texture2D", null);
    public static readonly ResourcePool.Asset field_desert_mask_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_desert_mask_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Desert/field_desert_mask", "4d9d0c9d33f3646baa7ccb4aa6acf59e", "Texture2D", null);
    public static readonly ResourcePool.Asset field_desert_texture1_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_desert_texture1_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Desert/field_desert_texture1", "8acd9b50ef4874bffb839285a9e73c7e", "Texture2D", null);
    public static readonly ResourcePool.Asset field_desert_texture2_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_desert_texture2_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Desert/field_desert_texture2", "edb54a09b853e44d397d58f5cff1e38c", "Texture2D", null);
    /// <summary>
    /// The gloomy set keeps the same five-part layout; only the folder Field_Gloomy is title case,
    /// while the field and file names stay lower case.
    /// </summary>
    public static readonly ResourcePool.Asset field_gloomy_crack_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_gloomy_crack_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Gloomy/field_gloomy_crack", "a59fbdcc24920466fbb646ab5d9661a7", "Texture2D", null);
    public static readonly ResourcePool.Asset field_gloomy_decorations_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_gloomy_decorations_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Gloomy/field_gloomy_decorations", "6def7db0fc88c4734be5573369cb8924", "Texture2D", null);
    public static readonly ResourcePool.Asset field_gloomy_mask_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_gloomy_mask_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Gloomy/field_gloomy_mask", "8ba746e10e0c9476b9a221efdccf49ec", "Texture2D", null);
    public static readonly ResourcePool.Asset field_gloomy_texture1_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_gloomy_texture1_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Gloomy/field_gloomy_texture1", "8397189f6ba874c91a25d9a1b47e3867", "Texture2D", null);
    public static readonly ResourcePool.Asset field_gloomy_texture2_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_gloomy_texture2_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Gloomy/field_gloomy_texture2", "9f8bedb7c838349c79a61f6daf819f8e", "Texture2D", null);
    /// <summary>
    /// The pineforest set follows the same layout under Field_Pineforest.
    /// </summary>
    public static readonly ResourcePool.Asset field_pineforest_crack_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_pineforest_crack_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Pineforest/field_pineforest_crack", "a5ba98e9fdb1240079cbfdfb58191019", "Texture2D", null);
    public static readonly ResourcePool.Asset field_pineforest_decorations_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_pineforest_decorations_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Pineforest/field_pineforest_decorations", "64c440925bb5c4f8881257f6409d6def", "Texture2D", null);
    public static readonly ResourcePool.Asset field_pineforest_mask_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_pineforest_mask_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Pineforest/field_pineforest_mask", "b9ddf2022888c4343a1d25053b659ca3", "Texture2D", null);
    public static readonly ResourcePool.Asset field_pineforest_texture1_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_pineforest_texture1_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Pineforest/field_pineforest_texture1", "5862d5b1ae9594176b5f17440361ad82", "Texture2D", null);
    public static readonly ResourcePool.Asset field_pineforest_texture2_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_pineforest_texture2_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Pineforest/field_pineforest_texture2", "49af74f8d1d0b41f996b453c268ad543", "Texture2D", null);
    /// <summary>
    /// The snow set is the last of the four and closes the field_ run before the ordering moves on
    /// to Gradient.
    /// </summary>
    public static readonly ResourcePool.Asset field_snow_crack_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_snow_crack_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Snow/field_snow_crack", "eb7930fee28914c19a4a97ff528705fe", "Texture2D", null);
    public static readonly ResourcePool.Asset field_snow_decorations_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_snow_decorations_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Snow/field_snow_decorations", "5db5ff8cb3aa74aba866810ca2070dc2", "Texture2D", null);
    public static readonly ResourcePool.Asset field_snow_mask_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_snow_mask_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Snow/field_snow_mask", "444462e6cc84141a0b7fbf052309502b", "Texture2D", null);
    public static readonly ResourcePool.Asset field_snow_texture1_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_snow_texture1_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Snow/field_snow_texture1", "cba28ad4bfb19404989e38ffa68904fd", "Texture2D", null);
    public static readonly ResourcePool.Asset field_snow_texture2_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "field_snow_texture2_Texture2D", "Assets/Project/BattleSlides/Slides/Field_Snow/field_snow_texture2", "1701a105974c2421cbc20544355b78b9", "Texture2D", null);
    /// <summary>
    /// Returns to the shorter relative path style under SlideBase/. Gradient sorts after every
    /// field_ entry because the ordering ignores case.
    /// </summary>
    public static readonly ResourcePool.Asset Gradient_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "Gradient_Texture2D", "SlideBase/Gradient", "f88ad35417ec44f2283cc637d1a58a9d", "Texture2D", null);
    /// <summary>
    /// The three health bar textures share the Units/HealthBars folder and appear as background,
    /// enemy, player in alphabetical order.
    /// </summary>
    public static readonly ResourcePool.Asset health_background_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "health_background_Texture2D", "Units/HealthBars/health_background", "76d2622489f0a4db69aca7b4e9b36ad4", "Texture2D", null);
    public static readonly ResourcePool.Asset health_enemy_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "health_enemy_Texture2D", "Units/HealthBars/health_enemy", "4496b97755db94503b501610ef1c84fa", "Texture2D", null);
    public static readonly ResourcePool.Asset health_player_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "health_player_Texture2D", "Units/HealthBars/health_player", "8aab3e947b8b74156b827de8f3c5eacb", "Texture2D", null);
    /// <summary>
    /// The scroll textures live in SlideBase/ alongside Gradient and field_border.
    /// </summary>
    public static readonly ResourcePool.Asset scroll_1_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "scroll_1_Texture2D", "SlideBase/scroll_1", "ad449fd0f0f9d4196bb8b785bab83c6e", "Texture2D", null);
    public static readonly ResourcePool.Asset scroll_border_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "scroll_border_Texture2D", "SlideBase/scroll_border", "54cf65a24e46e423a82dec74613e8da6", "Texture2D", null);
    /// <summary>
    /// Pairs with ui_atlas_TextAsset on the same path, UI/ui_atlas, but carries its own identifier.
    /// </summary>
    public static readonly ResourcePool.Asset ui_atlas_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "ui_atlas_Texture2D", "UI/ui_atlas", "c6582407a131b4aedb3938e79fd60f9f", "Texture2D", null);
    /// <summary>
    /// This last entry pairs with unit_icons_TextAsset on UI/unit_icons. Any new entry must also be
    /// a static field so that it is created by the same type initialization that Init triggers.
    /// </summary>
    public static readonly ResourcePool.Asset unit_icons_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "unit_icons_Texture2D", "UI/unit_icons", "14551cf15c05b4b05942a9d643360506", "Texture2D", null);
}

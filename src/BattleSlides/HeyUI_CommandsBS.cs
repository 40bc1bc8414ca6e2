/*
 * Builds the gacha reward cards that derive from UICGachaRewardBase, one class per kind of reward:
 * duplicate, portrait, skin, battle slide, unit and resource amount. Each constructor places a
 * podium layout, sized to a 5:7 box, and the reward sprite on the podium's unit canvas. The base
 * class then calls OnRewardTweenInFinished, which adds category, name and rarity labels and starts
 * their text tweens. The duplicate card goes further: it shows a "Duplicate" badge, fades the item
 * out, and swaps it for a gold pile and its converted amount. A tap can cut its animations short
 * through OnRewardItemTweenEnd(true) and RemoveTweensAndSetToFinalPositions.
 */
using System.Collections.Generic;
using BattleSlides;
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
	/// <summary>
	/// Card for an item the player already owns, which is paid out as gold instead. Its tween
	/// fields are kept so RemoveTweensAndSetToFinalPositions can snap every animation to its end
	/// state.
	/// </summary>
	public class UICGachaRewardDuplicate : UICGachaRewardBase
	{
		private ItemConversionInfo m_info;

		private UICUnitPodiumLayout m_podiumLayout;

		private UnitGroupData m_unitGroup;

		private UICSpriteFitted m_rewardResources;

		private string m_frameName;

		private string m_podiumName;

		private string m_iconColor;

		private UICTextFitted m_duplicateText;

		private UICTextFitted m_amountText;

		/// <summary>
		/// True from the start of the badge animation until the gold pile's last tween ends, or
		/// until RemoveTweensAndSetToFinalPositions runs.
		/// </summary>
		public bool m_duplicateTweensAreRunning;

		/// <summary>
		/// Guards OnRewardItemTweenEnd so it cannot rebuild the pile while the pile's own tweens
		/// are still playing.
		/// </summary>
		private bool m_goldPileTweenIsRunning;

		/// <summary>
		/// Holds only the last of the badge's four tweens, so clean-up removes every tween on the
		/// badge's entity rather than this one alone.
		/// </summary>
		private TweenC m_duplicateTween;

		private TweenC m_itemTween;

		private TweenC m_podiumTween;

		private TweenC m_coinTween;

		private TweenC m_coinAmountTween;

		private PrefabC m_coinEffectComponent;

		private GameObject m_coinEffectGameObject;

		private ParticleSystem m_coinParticleSystem;

		public UICGachaRewardDuplicate(UIComponent _parent, ItemConversionInfo _info)
			: base(_parent)
		{
			// Asset names depend on itemType; only "unit", "battleslide", "skin" and "portrait"
			// are handled. For any other type, m_frameName and m_podiumName stay null. m_iconColor
			// is set only for units and is null for the rest.
			m_info = _info;
			if (m_info.itemType == "unit")
			{
				m_unitGroup = UnitDatabase.GetUnitGroup(m_info.item);
				UnitData unit = UnitDatabase.GetUnit(m_unitGroup.unitName);
				m_frameName = UnitDatabase.GetSkin(unit.defaultSkinId).uiAssetName;
				m_podiumName = m_unitGroup.unitName;
				m_iconColor = "#ffffff";
			}
			else if (m_info.itemType == "battleslide")
			{
				m_frameName = _info.item + "_icon";
				m_podiumName = _info.item;
			}
			else if (m_info.itemType == "skin")
			{
				m_frameName = UnitDatabase.GetSkin(m_info.item).uiAssetName;
				m_podiumName = _info.item;
			}
			else if (m_info.itemType == "portrait")
			{
				m_frameName = UnitDatabase.GetPortrait(m_info.item).uiAssetName;
				m_podiumName = _info.item;
			}
			// 0.71428573 is 5/7, so with a height of 0.7 of the parent, the width becomes 0.7 ×
			// 5/7 = 0.5 of the parent's height.
			m_podiumLayout = new UICUnitPodiumLayout(this, m_podiumName);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(m_frameName), m_iconColor);
			m_sprite.SetDepthOffset(-5f);
			m_sprite.SetVerticalAlign(0f);
			m_duplicateTweensAreRunning = false;
			m_goldPileTweenIsRunning = false;
		}

		/// <summary>
		/// Draw handler for the badge: a filled rectangle and an outline of the same size and
		/// colour, both parented to the component's transform.
		/// </summary>
		public void DuplicateTextDrawHandler(UIComponent _c)
		{
			string color = "d19030";
			// Existing meshes on the entity are removed first, so each redraw replaces the
			// background instead of stacking another copy.
			PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
			Vector2[] rect = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector2.zero, true, 0);
			GGData ggd = new GGData(rect);
			ggd.SetColor(color);
			Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggd);
			// The fill sits at z +0.5 and the outline at z −1, which keeps the two meshes on
			// separate depths.
			PrefabC prefabC = PrefabS.AddMeshComponent(_c.m_TC, 0.5f * Vector3.forward, flatMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera, true, false);
			prefabC.p_gameObject.GetComponent<Renderer>().material.color = DebugDraw.HexToColor(color);
			ggd = new GGData(rect, DebugDraw.HexToColor(color));
			// The outline width scales with the screen: on a 1080-pixel-high screen it is 1080 ×
			// 0.002 = 2.16.
			Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggd, Screen.height * 0.002f, Position.Center, true);
			prefabC = PrefabS.AddMeshComponent(_c.m_TC, Vector3.forward * -1f, pathMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.Line8Mat_Material), _c.m_camera, true, false);
			prefabC.p_gameObject.GetComponent<Renderer>().material.color = DebugDraw.HexToColor(color);
		}

		public override void OnRewardTweenInFinished()
		{
			// Set before any tween starts, so code checking this flag sees the card as busy for
			// the whole badge and gold sequence.
			m_duplicateTweensAreRunning = true;
			m_itemCathegoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_info.itemType).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			m_itemCathegoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			m_itemCathegoryText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemCathegoryText.SetVerticalAlign(0.9f);
			m_itemNameText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_info.item), BSUIConfig.GetBannerNameFontData());
			m_itemNameText.SetHeight(0.145f, RelativeTo.ParentWidth);
			m_itemNameText.SetWidth(12f, RelativeTo.OwnHeight);
			m_itemNameText.SetVerticalAlign(0.085f);
			m_itemRarityText = new UICTextFitted(m_infoTextsCanvas, Translation.__(GetRarityStringFromInfo(m_info)).ToUpper(), BSUIConfig.GetRarityFontData(m_info.rarity));
			m_itemRarityText.SetHeight(0.05f, RelativeTo.ParentWidth);
			m_itemRarityText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemRarityText.SetVerticalAlign(0.975f);
			m_duplicateText = new UICTextFitted(m_infoTextsCanvas, string.Empty, BSUIConfig.GetDuplicateBadgeFontData());
			m_duplicateText.SetWidth(0.425f, RelativeTo.ParentWidth);
			m_duplicateText.SetHeight(0.2f, RelativeTo.OwnWidth);
			m_duplicateText.SetVerticalAlign(0.9375f);
			m_duplicateText.SetDepthOffset(-20f);
			m_duplicateText.SetText("Duplicate");
			m_duplicateText.SetMinMaxFontSize(0f, 2f, RelativeTo.OwnHeight);
			m_duplicateText.SetMargins(0.13f, 0.13f, 0.015f, 0.015f, RelativeTo.ScreenShortest);
			m_duplicateText.SetDrawHandler(DuplicateTextDrawHandler);
			// Badge timeline, counted from 0.2 + m_tweenCommonDelay: it wobbles from −4° to 4° and
			// shrinks from 2.25 to 0.8 over 0.3 s. At 0.5 s, right when the shrink ends, it
			// bounces from 0.8 to 1 over 0.1 s. It fades in over its first 0.1 s.
			m_duplicateTween = TweenS.AddTransformTween(m_duplicateText.m_TC, TweenedProperty.Rotation, TweenStyle.Linear, Vector3.forward * -4f, Vector3.forward * 4f, 0.3f, 0.2f + m_tweenCommonDelay, false);
			m_duplicateTween = TweenS.AddTransformTween(m_duplicateText.m_TC, TweenedProperty.Scale, TweenStyle.CubicIn, 2.25f * Vector3.one, 0.8f * Vector3.one, 0.3f, 0.2f + m_tweenCommonDelay, false);
			m_duplicateTween = TweenS.AddTransformTween(m_duplicateText.m_TC, TweenedProperty.Scale, TweenStyle.BounceOut, 0.8f * Vector3.one, Vector3.one, 0.1f, 0.5f + m_tweenCommonDelay, false);
			m_duplicateTween = TweenS.AddTransformTween(m_duplicateText.m_TC, TweenedProperty.Alpha, TweenStyle.CubicIn, Vector3.zero, Vector3.one, 0.1f, 0.2f + m_tweenCommonDelay, false);
			// Only the alpha tween, the last one stored in m_duplicateTween, gets the transparent
			// shader settings.
			TweenS.SetTweenAlphaProperties(m_duplicateTween, true, true, true, ResourceManager.GetShader(RESOURCE_FRAMEWORK.ColorUnlitTransparent_Shader));
			m_sprite.SetOverrideShader(Shader.Find("Framework/Unlit/ColorUnlitTransparent"));
			// The item fades out over 0.5 s, starting at 0.9 + m_tweenCommonDelay, which is after
			// the badge has settled at 0.6.
			m_itemTween = TweenS.AddTransformTween(m_sprite.m_TC, TweenedProperty.Alpha, TweenStyle.CubicIn, Vector3.one, Vector3.zero, 0.5f, 0.9f + m_tweenCommonDelay, false);
			TweenS.SetTweenAlphaProperties(m_itemTween, true, true, true, ResourceManager.GetShader(RESOURCE_FRAMEWORK.Alphatest_Texture2D));
			PlayTextTweens(true);
			// When the fade ends, the gold pile is built with its own animation; tapping calls the
			// same method with true instead.
			TweenS.AddTweenEndEventListener(m_itemTween, delegate
			{
				OnRewardItemTweenEnd(false);
			});
			Update();
			// The badge is scaled to zero after Update(), so it stays hidden until its delayed
			// scale tween starts writing values from 2.25.
			TransformS.SetScale(m_duplicateText.m_TC, 0f);
		}

		/// <summary>
		/// Swaps the item for its gold payout: it hides the item sprite and its three labels by
		/// scaling them to zero, then shows the pile, coin burst and sound. With calledByTapping
		/// false, it also animates the pile and creates the amount label. With true, the pile
		/// appears at once, and the label is left to RemoveTweensAndSetToFinalPositions.
		/// </summary>
		public void OnRewardItemTweenEnd(bool calledByTapping)
		{
			// Returns early while the pile is still animating, so a repeated call cannot create a
			// second pile and burst on top of the first.
			if (m_goldPileTweenIsRunning)
			{
				return;
			}
			if (m_sprite != null)
			{
				TransformS.SetScale(m_sprite.m_TC, 0f);
			}
			if (m_itemCathegoryText != null)
			{
				TransformS.SetScale(m_itemCathegoryText.m_TC, 0f);
			}
			if (m_itemNameText != null)
			{
				TransformS.SetScale(m_itemNameText.m_TC, 0f);
			}
			if (m_itemRarityText != null)
			{
				TransformS.SetScale(m_itemRarityText.m_TC, 0f);
			}
			InstantiateRewardResources();
			// The burst size is 4.2% of screen height, for example 1080 × 0.042 = 45.36.
			PlayCoinSplashEffect(ResourceManager.GetGameObject(BS_RESOURCE.EffectCoinExplosion_b_GameObject), 0.042f * Screen.height);
			SoundS.PlaySingleShot("/Gacha_ItemTextAppear", CameraS.m_mainCamera.transform.position, 1f);
			if (!calledByTapping)
			{
				m_goldPileTweenIsRunning = true;
				// Pile timeline: it grows from 0.1 to 1.1 over 0.15 s, then bounces from 1.1 to 1
				// over 0.3 s starting at 0.2 s. The end listener below is attached to the second
				// tween, so it fires at 0.5 s.
				m_coinTween = TweenS.AddTransformTween(m_rewardResources.m_TC, TweenedProperty.Scale, TweenStyle.ExpoInOut, Vector3.one * 0.1f, 1.1f * Vector3.one, 0.15f, 0f, false);
				m_coinTween = TweenS.AddTransformTween(m_rewardResources.m_TC, TweenedProperty.Scale, TweenStyle.BounceOut, 1.1f * Vector3.one, Vector3.one, 0.3f, 0.2f, false);
				InstantiateRewardAmount();
				// The amount label scales in from zero over 0.2 s, starting at 0.1 s, while the
				// pile is still growing.
				m_coinAmountTween = TweenS.AddTransformTween(m_amountText.m_TC, TweenedProperty.Scale, TweenStyle.CubicOut, Vector3.zero, Vector3.one, 0.2f, 0.1f, false);
				TweenS.SetTweenAlphaProperties(m_coinAmountTween, true, true, true, ResourceManager.GetShader(RESOURCE_FRAMEWORK.Alphatest_Texture2D));
				TweenS.AddTweenEndEventListener(m_coinTween, delegate
				{
					// Both flags clear only when the pile's bounce ends, which marks the whole
					// duplicate sequence as finished.
					m_goldPileTweenIsRunning = false;
					m_duplicateTweensAreRunning = false;
				});
			}
			Update();
		}

		/// <summary>
		/// Spawns the coin burst 100 units along negative z from the pile's world position. It
		/// tunes the burst only when the prefab's root object has a ParticleSystem. Each setting
		/// scales with the scale argument. With scale = 45.36, that gives start size 45.36, speed
		/// 181 to 272, shape radius about 59 and vertical force −226.8.
		/// </summary>
		private void PlayCoinSplashEffect(GameObject pref, float scale)
		{
			Vector3 position = -100f * Vector3.forward + m_rewardResources.m_TC.transform.position;
			m_coinEffectGameObject = Object.Instantiate(pref, position, Quaternion.identity);
			if (m_coinEffectGameObject.GetComponent<ParticleSystem>() != null)
			{
				m_coinParticleSystem = m_coinEffectGameObject.GetComponent<ParticleSystem>();
				// Unity's particle modules are structs that write through to the system, so
				// setting their fields on these copies changes the live effect.
				ParticleSystem.MainModule main = m_coinParticleSystem.main;
				main.startSize = scale;
				main.startSpeed = scale * Random.Range(4f, 6f);
				ParticleSystem.ShapeModule shape = m_coinParticleSystem.shape;
				shape.radius = 1.3f * scale;
				ParticleSystem.ForceOverLifetimeModule forceOverLifetime = m_coinParticleSystem.forceOverLifetime;
				forceOverLifetime.y = -5f * scale;
				m_coinParticleSystem.Play();
			}
		}

		/// <summary>
		/// Destroys the burst's game object and clears both references; a second call finds the
		/// field null and does nothing.
		/// </summary>
		public void DestroyParticles()
		{
			if (m_coinParticleSystem != null)
			{
				m_coinParticleSystem.Clear();
				Object.Destroy(m_coinParticleSystem.gameObject);
				m_coinParticleSystem = null;
				m_coinEffectGameObject = null;
			}
		}

		/// <summary>
		/// Builds a new gold pile sprite on the info canvas with the same 5:7 sizing as the podium.
		/// Updating the canvas here comes before PlayCoinSplashEffect reads the pile's transform
		/// position in OnRewardItemTweenEnd.
		/// </summary>
		private void InstantiateRewardResources()
		{
			m_rewardResources = new UICSpriteFitted(m_infoTextsCanvas, SpriteS.GetFrame("resource_gold_pile_2"), "#ffffff");
			m_rewardResources.SetHeight(0.6f, RelativeTo.ParentHeight);
			m_rewardResources.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_rewardResources.SetVerticalAlign(0.38f);
			m_infoTextsCanvas.Update();
		}

		/// <summary>
		/// Label text is "+" followed by the converted amount, so 150 gives "+150". Its size and
		/// placement match the amount label of UICGachaRewardResources.
		/// </summary>
		private void InstantiateRewardAmount()
		{
			m_amountText = new UICTextFitted(m_infoTextsCanvas, "+" + m_info.convertedAmount, BSUIConfig.GetGoldFontData());
			m_amountText.SetHeight(0.07f, RelativeTo.ParentWidth);
			m_amountText.SetWidth(16f, RelativeTo.OwnHeight);
			m_amountText.SetVerticalAlign(0.145f);
			m_amountText.SetDepthOffset(-7f);
		}

		/// <summary>
		/// Ends every running animation at its final state: the item and its labels are hidden, the
		/// podium is at full scale and white, and the badge is upright at 4°, fully opaque and
		/// outlined. The pile is at full size and white, and the amount label is shown. Each block
		/// runs only if its tween field is still set, then clears that field.
		/// </summary>
		public void RemoveTweensAndSetToFinalPositions()
		{
			if (m_itemTween != null)
			{
				TransformS.SetScale(m_itemTween.p_TC, 0f);
				TweenS.RemoveComponent(m_itemTween);
				m_itemTween = null;
			}
			if (m_itemNameTween != null)
			{
				TransformS.SetScale(m_itemNameTween.p_TC, 0f);
				TweenS.RemoveComponent(m_itemNameTween);
				m_itemNameTween = null;
			}
			if (m_itemCathegoryTween != null)
			{
				TransformS.SetScale(m_itemCathegoryTween.p_TC, 0f);
				TweenS.RemoveComponent(m_itemCathegoryTween);
				m_itemCathegoryTween = null;
			}
			if (m_itemRarityTween != null)
			{
				TransformS.SetScale(m_itemRarityTween.p_TC, 0f);
				TweenS.RemoveComponent(m_itemRarityTween);
				m_itemRarityTween = null;
			}
			if (m_podiumTween != null)
			{
				TransformS.SetScale(m_podiumTween.p_TC, 1f);
				m_podiumLayout.m_podiumSprite.SetColor("#ffffffff");
				TweenS.RemoveComponent(m_podiumTween);
				m_podiumTween = null;
			}
			if (m_duplicateTween != null)
			{
				TransformS.SetScale(m_duplicateText.m_TC, 1f);
				TransformS.SetRotation(m_duplicateText.m_TC, 4f * Vector3.forward);
				m_duplicateText.m_tmc.m_textMesh.alpha = 1f;
				m_duplicateText.m_tmc.m_textMesh.outlineColor = DebugDraw.HexToColor("#b77d26");
				// The badge and the pile each run several tweens while their fields hold only one,
				// so every tween on the entity is removed.
				TweenS.RemoveAllTweensFromEntity(m_duplicateTween.p_entity);
				m_duplicateTween = null;
			}
			if (m_coinTween != null)
			{
				TransformS.SetScale(m_rewardResources.m_TC, 1f);
				m_rewardResources.SetColor("#ffffffff");
				TweenS.RemoveAllTweensFromEntity(m_coinTween.p_entity);
				m_coinTween = null;
			}
			if (m_coinAmountTween != null)
			{
				TransformS.SetScale(m_coinAmountTween.p_TC, 1f);
				TweenS.RemoveComponent(m_coinAmountTween);
				m_coinAmountTween = null;
			}
			// The pile's animation may already have made the amount label.
			if (m_amountText == null)
			{
				InstantiateRewardAmount();
			}
			// m_goldPileTweenIsRunning is not touched here, so a pile tween that was removed above
			// leaves it as it was.
			m_duplicateTweensAreRunning = false;
		}
	}
	/// <summary>
	/// Portrait reward: an unnamed podium with the portrait sprite. Only category and rarity labels
	/// are shown, held in locals rather than the base fields, and no text tweens are played.
	/// </summary>
	public class UICGachaRewardPortrait : UICGachaRewardBase
	{
		private PlayerInventoryItem m_item;

		private UICUnitPodiumLayout m_podiumLayout;

		public UICGachaRewardPortrait(UIComponent _parent, PlayerInventoryItem _item)
			: base(_parent)
		{
			m_item = _item;
			m_podiumLayout = new UICUnitPodiumLayout(this, string.Empty);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			string uiAssetName = UnitDatabase.GetPortrait(_item.name).uiAssetName;
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(uiAssetName), null);
			m_sprite.SetVerticalAlign(0f);
			m_sprite.SetDepthOffset(-5f);
		}

		public override void OnRewardTweenInFinished()
		{
			UICTextFitted categoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.category).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			categoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			categoryText.SetWidth(8f, RelativeTo.OwnHeight);
			categoryText.SetVerticalAlign(0.9f);
			UICTextFitted rarityText = new UICTextFitted(m_infoTextsCanvas, Translation.__(GetRarityString(m_item)).ToUpper(), BSUIConfig.GetRarityFontData(m_item.rarity));
			rarityText.SetHeight(0.05f, RelativeTo.ParentWidth);
			rarityText.SetWidth(8f, RelativeTo.OwnHeight);
			rarityText.SetVerticalAlign(0.975f);
			Update();
		}
	}
	/// <summary>
	/// Skin reward shown on the podium of the unit that owns the skin.
	/// </summary>
	public class UICGachaRewardSkin : UICGachaRewardBase
	{
		private PlayerInventoryItem m_item;

		private UICUnitPodiumLayout m_podiumLayout;

		public UICGachaRewardSkin(UIComponent _parent, PlayerInventoryItem _item)
			: base(_parent)
		{
			m_item = _item;
			// Scans every unit's skinIds for the item name, and keeps the first unit that matches;
			// if none does, unitName stays null for the podium.
			string unitName = null;
			List<UnitData> units = UnitDatabase.GetUnits();
			for (int i = 0; i < units.Count; i++)
			{
				for (int j = 0; j < units[i].skinIds.Count; j++)
				{
					if (units[i].skinIds[j] == _item.name)
					{
						unitName = units[i].name;
						// This break leaves only the inner loop, so the outer loop checks unitName to
						// stop as well.
						break;
					}
				}
				if (unitName != null)
				{
					break;
				}
			}
			m_podiumLayout = new UICUnitPodiumLayout(this, unitName);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(UnitDatabase.GetSkin(m_item.name).uiAssetName), null);
			// Uses the shared transparent unit atlas material, like UICGachaRewardUnit.
			m_sprite.SetSharedMaterial(GameManager.m_sharedTransparentUnitAtlasMaterial);
			m_sprite.SetDepthOffset(-5f);
			m_sprite.SetVerticalAlign(0f);
		}

		public override void OnRewardTweenInFinished()
		{
			// The labels match the duplicate card's layout, except that the name sits at 0.095
			// instead of 0.085, and PlayTextTweens gets false.
			m_itemCathegoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.category).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			m_itemCathegoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			m_itemCathegoryText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemCathegoryText.SetVerticalAlign(0.9f);
			m_itemNameText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.name), BSUIConfig.GetBannerNameFontData());
			m_itemNameText.SetHeight(0.145f, RelativeTo.ParentWidth);
			m_itemNameText.SetWidth(12f, RelativeTo.OwnHeight);
			m_itemNameText.SetVerticalAlign(0.095f);
			m_itemRarityText = new UICTextFitted(m_infoTextsCanvas, Translation.__(GetRarityString(m_item)).ToUpper(), BSUIConfig.GetRarityFontData(m_item.rarity));
			m_itemRarityText.SetHeight(0.05f, RelativeTo.ParentWidth);
			m_itemRarityText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemRarityText.SetVerticalAlign(0.975f);
			PlayTextTweens(false);
			Update();
		}
	}
	/// <summary>
	/// Battle slide reward: the podium is named after the item, and the sprite frame is the item
	/// name plus "_icon", so "abc" gives "abc_icon".
	/// </summary>
	public class UICGachaRewardSlide : UICGachaRewardBase
	{
		private PlayerInventoryItem m_item;

		private UICUnitPodiumLayout m_podiumLayout;

		public UICGachaRewardSlide(UIComponent _parent, PlayerInventoryItem _item)
			: base(_parent)
		{
			m_item = _item;
			m_podiumLayout = new UICUnitPodiumLayout(this, m_item.name);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(m_item.name + "_icon"), null);
			m_sprite.SetDepthOffset(-5f);
			m_sprite.SetVerticalAlign(0f);
		}

		public override void OnRewardTweenInFinished()
		{
			m_itemCathegoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.category).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			m_itemCathegoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			m_itemCathegoryText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemCathegoryText.SetVerticalAlign(0.9f);
			m_itemNameText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.name), BSUIConfig.GetBannerNameFontData());
			m_itemNameText.SetHeight(0.145f, RelativeTo.ParentWidth);
			m_itemNameText.SetWidth(12f, RelativeTo.OwnHeight);
			m_itemNameText.SetVerticalAlign(0.095f);
			m_itemRarityText = new UICTextFitted(m_infoTextsCanvas, Translation.__(GetRarityString(m_item)).ToUpper(), BSUIConfig.GetRarityFontData(m_item.rarity));
			m_itemRarityText.SetHeight(0.05f, RelativeTo.ParentWidth);
			m_itemRarityText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemRarityText.SetVerticalAlign(0.975f);
			PlayTextTweens(false);
			Update();
		}
	}
	/// <summary>
	/// Unit reward: the item name is a unit group. It resolves to the group's unit, then to that
	/// unit's default skin, for the sprite.
	/// </summary>
	public class UICGachaRewardUnit : UICGachaRewardBase
	{
		private PlayerInventoryItem m_item;

		private UnitGroupData m_unitGroup;

		private UICUnitPodiumLayout m_podiumLayout;

		public UICGachaRewardUnit(UIComponent _parent, PlayerInventoryItem _item)
			: base(_parent)
		{
			m_item = _item;
			m_unitGroup = UnitDatabase.GetUnitGroup(m_item.name);
			UnitData unit = UnitDatabase.GetUnit(m_unitGroup.unitName);
			string uiAssetName = UnitDatabase.GetSkin(unit.defaultSkinId).uiAssetName;
			m_podiumLayout = new UICUnitPodiumLayout(this, m_unitGroup.unitName);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(uiAssetName), null);
			m_sprite.SetSharedMaterial(GameManager.m_sharedTransparentUnitAtlasMaterial);
			m_sprite.SetVerticalAlign(0f);
		}

		public override void OnRewardTweenInFinished()
		{
			m_itemCathegoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_item.category).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			m_itemCathegoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			m_itemCathegoryText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemCathegoryText.SetVerticalAlign(0.9f);
			// The name label shows the translated group name, not the inventory item name used by
			// the other cards.
			m_itemNameText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_unitGroup.name), BSUIConfig.GetBannerNameFontData());
			m_itemNameText.SetHeight(0.145f, RelativeTo.ParentWidth);
			m_itemNameText.SetWidth(12f, RelativeTo.OwnHeight);
			m_itemNameText.SetVerticalAlign(0.095f);
			m_itemRarityText = new UICTextFitted(m_infoTextsCanvas, Translation.__(GetRarityString(m_item)).ToUpper(), BSUIConfig.GetRarityFontData(m_item.rarity));
			m_itemRarityText.SetHeight(0.05f, RelativeTo.ParentWidth);
			m_itemRarityText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemRarityText.SetVerticalAlign(0.975f);
			PlayTextTweens(false);
			Update();
		}
	}
	/// <summary>
	/// Reward made of a resource amount, drawn with the given icon frame and font data instead of
	/// looked up from the unit database.
	/// </summary>
	public class UICGachaRewardResources : UICGachaRewardBase
	{
		private int m_amount;

		private string m_resourceName;

		private string m_iconFrameName;

		private FontData m_fontData;

		private UICUnitPodiumLayout m_podiumLayout;

		public UICGachaRewardResources(UIComponent _parent, int _amount, string _resourceName, string _iconFrameName, FontData _fontData)
			: base(_parent)
		{
			m_amount = _amount;
			m_resourceName = _resourceName;
			m_iconFrameName = _iconFrameName;
			m_fontData = _fontData;
			m_podiumLayout = new UICUnitPodiumLayout(this, string.Empty);
			m_podiumLayout.SetHeight(0.7f, RelativeTo.ParentHeight);
			m_podiumLayout.SetWidth(0.71428573f, RelativeTo.OwnHeight);
			m_podiumLayout.SetVerticalAlign(0.33f);
			m_sprite = new UICSpriteFitted(m_podiumLayout.m_unitCanvas, SpriteS.GetFrame(_iconFrameName), null);
			m_sprite.SetSharedMaterial(GameManager.m_sharedUIAtlasTransparentMaterial);
			m_sprite.SetVerticalAlign(0f);
		}

		public override void OnRewardTweenInFinished()
		{
			m_itemCathegoryText = new UICTextFitted(m_infoTextsCanvas, Translation.__(m_resourceName).ToUpper(), BSUIConfig.GetRewardCategoryFontData());
			m_itemCathegoryText.SetHeight(0.1f, RelativeTo.ParentWidth);
			m_itemCathegoryText.SetWidth(8f, RelativeTo.OwnHeight);
			m_itemCathegoryText.SetVerticalAlign(0.9f);
			// The amount fills the name label slot, so 500 shows as "+500", sized like the
			// duplicate card's gold label. The canvas is updated before the text tweens start.
			m_itemNameText = new UICTextFitted(m_infoTextsCanvas, "+" + m_amount, m_fontData);
			m_itemNameText.SetHeight(0.07f, RelativeTo.ParentWidth);
			m_itemNameText.SetWidth(16f, RelativeTo.OwnHeight);
			m_itemNameText.SetVerticalAlign(0.145f);
			m_itemNameText.SetDepthOffset(-7f);
			m_infoTextsCanvas.Update();
			PlayTextTweens(false);
		}
	}
}

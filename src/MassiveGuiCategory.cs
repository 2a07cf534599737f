/*
 * One menu category: its list of panel items, the selected item, and a parent link that forms the
 * breadcrumb and root chain. SetAsCurrentCategory hides the old category, makes this one current
 * on massiveGui, and refreshes the title, breadcrumb, panels, selector and action text. Removing
 * items keeps a valid selection by picking a neighbour, or re-running SetAsCurrentCategory when
 * the list becomes empty. SetSelectedItem also marks news entries as read in PlayerPrefs and
 * clears the isNew flag on equipment.
 */
using UnityEngine;
using System.Collections.Generic;

public class MassiveGuiCategory : MonoBehaviour
{
	public MassiveGui massiveGui;
	public List<MassiveGuiPanelItem> items = new List<MassiveGuiPanelItem>();
	public string categoryName;
	public string breadcrumbName;
	public MassiveGuiCategory parentCategory;
	public Texture iconTexture;
	public MassiveGuiPanelItem selectedItem;
	public Merchant merchant;
	public int titleTextXOffset;
	public int titleIconXOffset;

	//------------------------------------------------------------------------------

	public MassiveGuiCategory GetRootCategory()
	{
		if (parentCategory != null)
		{
			// Recurses up the parent links until it reaches a category with no parent.
			return parentCategory.GetRootCategory();
		}

		return GetComponent<MassiveGuiCategory>();
	}

	//------------------------------------------------------------------------------

	public void DestroyPanelItems()
	{
		// Removes items from the front, destroying each GameObject, until the list is empty.
		// selectedItem is not cleared here.
		while (items.Count > 0)
		{
			Destroy(items[0].gameObject);
			items.RemoveAt(0);
		}
	}

	public void DestroySelectedItem()
	{
		DestroyPanelItem(selectedItem);
	}

	//---------------

	public void DestroyPanelItem(MassiveGuiPanelItem panelItem)
	{
		// panelItem must be in items. If it is not, IndexOf returns -1 and RemoveAt throws.
		int indexOfItemDestroyed = items.IndexOf(panelItem);
		items.RemoveAt(indexOfItemDestroyed);
		Destroy(panelItem.gameObject);

		if (items.Count == 0)
		{
			// With nothing left, the category refreshes itself, which also hides the selector.
			selectedItem = null;
			SetAsCurrentCategory();
		}
		else
		{
			// Keeps the selection at the same slot. With 3 items and index 2 destroyed, 2 remain,
			// so the index falls to 1, the new last item. Destroying index 0 selects the item that
			// moved into slot 0.
			if (indexOfItemDestroyed == items.Count)
			{
				indexOfItemDestroyed--;
			}

			SetSelectedItem(items[indexOfItemDestroyed]);
		}
	}

	//---------------

	public void DestroyPanelItemBelongingToGameObject(GameObject go)
	{
		MassiveGuiPanelItem itemWithSameGameObject = null;

		// Only the first item linked to go is removed.
		for (int i = 0; i < items.Count; i++)
		{
			MassiveGuiPanelItem panelItem = items[i];

			if (panelItem.correspondingGameObject == go)
			{
				itemWithSameGameObject = panelItem;
				break;
			}
		}

		if (itemWithSameGameObject != null)
		{
			DestroyPanelItem(itemWithSameGameObject);
		}
	}

	//------------------------------------------------------------------------------

	public void SetSelectedItem(MassiveGuiPanelItem item)
	{
		selectedItem = item;
		selectedItem.background.gameObject.SetActive(true);
		massiveGui.leftPanel.selector.UpdatePosition();
		massiveGui.UpdateActionsText();

		// Set news item as read
		if (this == massiveGui.newsCat)
		{
			// Read state is stored per news id as a PlayerPrefs key. Prefs are saved only the
			// first time the key is written, and an empty id is never stored.
			string key = "NewsUpdate_" + selectedItem.newsUpdateId;

			if (selectedItem.newsUpdateId.Length > 0 && !PlayerPrefs.HasKey(key))
			{
				PlayerPrefs.SetString(key, "1");
				PlayerPrefsManager.SavePlayerPrefs();
			}

			massiveGui.UpdateUnreadNewsCount();
		}

		// Set as not new using equipment attributes (automatically handles equipment category lookups as well because it just always uses equipment attributes always)
		EquipmentAttributes eq = null;
		if (selectedItem.correspondingGameObject != null)
		{
			eq = selectedItem.correspondingGameObject.GetComponent<EquipmentAttributes>();

			if (eq != null)
			{
				if (eq.isNew)
				{
					eq.isNew = false;
				}
			}
		}
	}

	public void SetAsCurrentCategory()
	{
		// Deactivates the outgoing category. If it is this same category, the SetActive(true) at
		// the end turns it back on.
		if (massiveGui.currentCategory != null)
		{
			massiveGui.currentCategory.gameObject.SetActive(false);
		}

		massiveGui.currentCategory = GetComponent<MassiveGuiCategory>();
		massiveGui.breadcrumbTrail.UpdateText();
		massiveGui.titleText.text = massiveGui.currentCategory.categoryName;
		massiveGui.titleTextShadow.text = massiveGui.currentCategory.categoryName;

		// Hack: Show the number of achievements earned next to the category name in the sub-panel
		if (massiveGui.currentCategory.categoryName == "Achievements")
		{
			GameObject achievementManagerGo = GameObject.FindWithTag("LOCAL_ACHIEVEMENT_MANAGER");
			if (achievementManagerGo != null)
			{
				LocalAchievementManager achievementManager = achievementManagerGo.GetComponent<LocalAchievementManager>();
				// Adds "(earned / total)" to both the title and its shadow.
				string achievementNumberString = " (" + achievementManager.GetNumberOfAchievementsEarned() + " / " + achievementManager.achievements.Count + ")";
				massiveGui.titleText.text += achievementNumberString;
				massiveGui.titleTextShadow.text += achievementNumberString;
			}
		}

		massiveGui.leftPanel.UpdateItemPositions();
		massiveGui.leftPanel.selector.UpdatePosition();
		massiveGui.rightPanel.UpdateDetails(massiveGui.hero);
		// The selector frame is shown only when the category has items.
		massiveGui.leftPanel.selector.gameObject.SetActive((items.Count > 0) ? true : false);
		massiveGui.titleIcon.texture = iconTexture;
		massiveGui.UpdatePositions();
		massiveGui.UpdateActionsText();
		gameObject.SetActive(true);
	}
}

/*
 * Each frame refreshes a weapon wheel slot's quantity label from a Consumable. It also destroys
 * child slot items other than slotItem and origSlotItem, so at most those two stay under the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponWheelSlot : MonoBehaviour {
	public WeaponWheel weaponWheel;
	public InventoryItem correspondingInventoryItem;
	public WeaponWheelSlotItem slotItem; 

	public WeaponWheelSlotItem origSlotItem;
	public void Update()
	{
		//Show quantity of item in slotItem.
		Consumable c = null;
		// This needs a slotItem with a quantity label. When origSlotItem is set, a linked
		// inventory item is also required, so only the first branch below can run in that case.
		if( (slotItem != null && slotItem.quantityText != null && origSlotItem == null) ||
			    (correspondingInventoryItem != null && slotItem != null && slotItem.quantityText != null && origSlotItem != null))
		{
			if(correspondingInventoryItem != null)
			{
				c = correspondingInventoryItem.gameObject.GetComponent<Consumable>(); 
				if(c != null)
				{
					slotItem.quantityText.text = c.quantity.ToString();
				}
			}
			else if(weaponWheel.mode == WeaponWheelMode.Edit && weaponWheel.selectedSlot != null)
			{
				// In edit mode, a slot with no linked item shows the count of the hero's equipped
				// consumable.
				c = weaponWheel.hero.inventory.equippedItem.GetComponent<Consumable>();
				if(c != null)
				{
					slotItem.quantityText.text = c.quantity.ToString();
				}
			}
		}

		// Destroy any WeaponWheelSlotItems that are not slotItem or origSlotItem.
		foreach(Transform childTransform in transform)
		{
			WeaponWheelSlotItem weaponWheelSlotItem = childTransform.GetComponent<WeaponWheelSlotItem>();
			if(weaponWheelSlotItem != null && slotItem != weaponWheelSlotItem	&& origSlotItem != weaponWheelSlotItem)
			{
				Destroy(weaponWheelSlotItem.gameObject);
			}
		}
	}
}

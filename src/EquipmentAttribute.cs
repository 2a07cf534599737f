/*
 * Serializable pair of an attribute type and an amount; CreateCopy returns a new instance holding
 * both values.
 */
using UnityEngine;

[System.Serializable]
public class EquipmentAttribute {
	
	public EquipmentAttributeType attributeType;
	public int amount;
	
	public EquipmentAttribute CreateCopy(){
		EquipmentAttribute ea = new EquipmentAttribute();
		
		ea.attributeType = attributeType;
		ea.amount = amount;
		
		return ea;
	}
}

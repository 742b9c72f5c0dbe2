/*
 * Shows one piece of equipment with its icon and name and prices it by level.
 */
using UnityEngine;
using UnityEngine.UI;
public class EquipmentSelectPoint : MonoBehaviour
{
    public Equipment equipment;
    public int price;
    public Image image;
    public Text text;
    public void Initialize(Equipment _equipment)
    {
        equipment = _equipment;
        // When equipment tests false, as null does, the field is cleared but the icon, name and
        // price keep their old values.
        if (equipment)
        {
            // Levels 0–4 cost 40, 100, 300, 800 and 2000; any other level keeps the price already
            // set.
            switch (equipment.level)
            {
                case 0:
                    price = 40;
                    break;
                case 1:
                    price = 100;
                    break;
                case 2:
                    price = 300;
                    break;
                case 3:
                    price = 800;
                    break;
                case 4:
                    price = 2000;
                    break;
                default:
                    break;
            }
            image.sprite = equipment.sprite;
            text.text = equipment.m_name;
        }

    }
}

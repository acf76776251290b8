/*
 * Builds the theme list at start by creating five items from a prefab and adding each one to a
 * scroll list.
 */
using UnityEngine;

public class ThemeSelectionScript : MonoBehaviour
{
    internal CarItem[] themeItems;
    public GameObject themeItemPrefab;
    public static ThemeSelectionScript instance;
    public UIScrollList scrollList;

    // Use this for initialization
    void Awake()
    {
        instance = GetComponent<ThemeSelectionScript>();
    }

    void Start()
    {
        PopulateScrollList();
    }

    void PopulateScrollList()
    {
        for (int i = 0; i < 5; i++)
        {
            AddItem(i);
        }
    }

    void AddItem(int index)
    {
        GameObject g = (GameObject) Instantiate(themeItemPrefab, Vector3.zero, Quaternion.identity);
        // The item joins the scroll list before ApplySettings configures it for its index, which
        // runs from 0 to 4.
        scrollList.AddItem(g);
        g.GetComponent<CarItem>().ApplySettings(index);
    }
}

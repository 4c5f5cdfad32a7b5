/*
 * Holds an icon prefab and a sprite array; Start and Update do nothing.
 */
using UnityEngine;

public class AchievementsMenu : MonoBehaviour
{
    public GameObject IconPrefab;
    public Sprite[] Sprites;

    void Start()
    {
    }

    void Update()
    {

    }
}

/*
 * Shows the chosen character on a button at start and records its sprite name as the static
 * playerName, which the skill code uses. A choice made through PlayerSelectManager wins, and its
 * index in characterSprites is saved. With no choice the saved index is used, and with neither,
 * element 10 of the array. The final sprite is copied to a static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelect : MonoBehaviour
{
    // 角色名
    public static string playerName;
    // 角色选择按钮
    public Button gameCharacter;
    // 角色选定图片
    public static Sprite gameCharacterChoosed;
    // 游戏角色图片集合
    public Sprite[] characterSprites;

    void Start()
    {
        // 如果选择的角色存在，那么绑定所选择角色的图片
        if(PlayerSelectManager.characterChoosed != null)
        {
            gameCharacter.GetComponent<Image>().sprite = PlayerSelectManager.characterChoosed;
            playerName = (gameCharacter.GetComponent<Image>().sprite).name;
            // If the chosen sprite is not in characterSprites, -1 is saved.
            PlayerPrefs.SetInt("Character Sprites Index",FindIndexOf(characterSprites, PlayerSelectManager.characterChoosed));
        }

        if(PlayerSelectManager.characterChoosed == null)
        {
            // 如果选角图片索引存在，就把角色绑定到图片上
            if (PlayerPrefs.HasKey("Character Sprites Index"))
            {
                // The saved index must lie within characterSprites, or the lookup throws.
                gameCharacter.GetComponent<Image>().sprite = characterSprites[PlayerPrefs.GetInt("Character Sprites Index")];
                playerName = (gameCharacter.GetComponent<Image>().sprite).name;
            }
            // 否则的话就用ET角色
            if(!PlayerPrefs.HasKey("Character Sprites Index"))
            {
                // Needs characterSprites to hold at least 11 elements.
                gameCharacter.GetComponent<Image>().sprite = characterSprites[10];
                playerName = (characterSprites[10]).name;
            }
        }

        // 把图片给图片变量
        gameCharacterChoosed = gameCharacter.image.sprite;
    }

    // 找到图片的索引
    private int FindIndexOf(Sprite[] array, Sprite goalElement)
    {
        // Compares references, so only the same sprite object matches.
        for(int i=0; i<array.Length; i++)
        {
            if(array[i] == goalElement)
                return i;
        }
        return -1;
    }
}

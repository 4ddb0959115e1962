/*
 * Shows a shared help box while the pointer is over this item and hides it on exit. The box text
 * is rebuilt from textLines on every entry, so lines appended once in Start are included.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BaseSettingsItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Vector3 _helpBoxPosition;
    public List<string> textLines;
    public bool textIsOsDependent;
    public List<string> textLinesToAddWin;
    public List<string> textLinesToAddMac;

    public void Start()
    {
        if (textIsOsDependent)
        {
            textLines.AddRange(textLinesToAddWin);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Managers.SETT.helpBox.SetActive(true);
        Managers.SETT.helpBoxText.text = ConcatinateText(textLines);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Managers.SETT.helpBox.SetActive(false);
    }

    string ConcatinateText(List<string> stringArray)
    {
        // Puts a newline only between entries, so ["A","B"] gives "A\nB" and an empty list gives
        // an empty string.
        string stringToReturn = "";
        for (int i = 0; i < stringArray.Count; i++)
        {
            if (i > 0)
            {
                stringToReturn += "\n";
            }

            stringToReturn = stringToReturn + stringArray[i];
        }

        return stringToReturn;
    }
    
    
}

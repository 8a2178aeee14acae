/*
 * HoverIn plays the hover-in states on the menu and its panel animators; HoverOut plays the
 * matching hover-out states.
 */
using UnityEngine;

public class HoverMenu : MonoBehaviour
{
    public Animator menuHover;
    public Animator menuPanelHover;

    public void HoverIn()
    {
        menuHover.Play("HoverInMenu");
        menuPanelHover.Play("HoverInMouseMenuPanel");
        
    }

    public void HoverOut()
    {
        menuHover.Play("HoverOutMenu");
        menuPanelHover.Play("HoverOutMouseMenuPanel");
    }
}

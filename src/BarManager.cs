/*
 * Shows three resource levels as scrollbar fill sizes. Also flashes up and down text indicators
 * for each resource by fading their alpha.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BarManager : MonoBehaviour
{
    public Scrollbar moralBar, foodBar, militaryBar;
    public Text foodUp, foodDown, moralUp, moralDown, militaryUp, militaryDown;
    public float barScale = 100.0f;

    public void SetMoralBar(float valueMoral)
    {
        // The value is divided by barScale, so 75 with the default 100 gives a size of 0.75.
        moralBar.size = valueMoral / barScale;
    }

    public void SetFoodBar(float valueFood)
    {
        foodBar.size = valueFood / barScale;
    }

    public void SetMilitaryBar(float valueMilitary)
    {
        militaryBar.size = valueMilitary / barScale;
    }

    public void ResourcesCanvas(Text myText)
    {
        // Fades the text's alpha to 1 over 2 s and then to 0 over 2 s, leaving its RGB unchanged.
        // The colour for the second fade is read when the first one completes.
        myText.DOColor(new Color(myText.color.r, myText.color.g, myText.color.b, 1), 2)
            .OnComplete(() => myText.DOColor(new Color(myText.color.r, myText.color.g, myText.color.b, 0), 2));
    }

    public void FoodUp()
    {
        ResourcesCanvas(foodUp);
    }

    public void FoodDown()
    {
        ResourcesCanvas(foodDown);
    }

    public void MilitaryUp()
    {
        ResourcesCanvas(militaryUp);
    }

    public void MilitaryDown()
    {
        ResourcesCanvas(militaryDown);
    }

    public void MoralUp()
    {
        ResourcesCanvas(moralUp);
    }

    public void MoralDown()
    {
        ResourcesCanvas(moralDown);
    }
}

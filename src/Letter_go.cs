/*
 * Sets up a letter's look on the renderer's second material: Construct copies in textures, type,
 * format and event references, and Censor fades the censor gradient in. Construct uses the
 * renderer cached in Awake, so Awake must run first.
 */
using UnityEngine;
using DG.Tweening;

public class Letter_go : MonoBehaviour
{
    private Renderer _renderer;

    public Texture letterTex;
    public Texture censorshipTex;

    public LetterType type;
    public LetterFormat format;
    
    public GameEvent destroyed;
    public GameEvent distributed;
    public GameEvent censored;
    public GameEvent opened;

    private bool _isCensored = false;

    private void Awake()
    {
        _renderer = GetComponent<Renderer>();
    }

    private void Start()
    {
        // Starts the censor gradient at zero so the letter shows uncensored until Censor runs.
        _renderer.materials[1].SetFloat("_Gradient", 0f);
    }

    public bool IsCensored()
    {
        return _isCensored;
    }

    public void Construct(
        Texture rletterTex, 
        Texture rcensorshipTex, 
        LetterType rtype, 
        LetterFormat rformat, 
        GameEvent rdestroyed, 
        GameEvent rdistributed, 
        GameEvent rcensored, 
        GameEvent ropened
    )
    {
        // set the texture of a material
        if (rletterTex != null)
        {
            // A null texture leaves the material unchanged, yet the fields below still store the
            // null.
            _renderer.materials[1].SetTexture("_MainTex", rletterTex);
        }

        if (rcensorshipTex != null)
        {
            _renderer.materials[1].SetTexture("_CensorTex", rcensorshipTex);
        }

        letterTex = rletterTex;
        censorshipTex = rcensorshipTex;

        type = rtype;
        format = rformat;

        destroyed = rdestroyed;
        distributed = rdistributed;
        censored = rcensored;
        opened = ropened;
    }


    public void Censor()
    {
        // Without a censor texture the letter stays uncensored and IsCensored keeps returning
        // false.
        if (censorshipTex != null)
        {
            _isCensored = true;
            // DOTween moves _Gradient to 1 over one second.
            _renderer.materials[1].DOFloat(1f, "_Gradient", 1f);
        }
    }
}

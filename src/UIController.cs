/*
 * Controls the in-game HUD through one static Instance set in Awake. The public static methods
 * (UpdateScore, UpdateLevel, ActiveSpecialIcon, DisableSpecialIcon, Reset) forward to that
 * instance and do nothing when none exists. Special-skill icons are dimmed or brightened by
 * changing sprite and text alpha according to SpecialSkill bits, and activeEffect switches on
 * effect objects under "effects". Start and _Reset put the effects into the same baseline, with
 * only "special" and "full_energy_partical" active.
 */
using System;
using UnityEngine;

public class UIController : MonoBehaviour
{
    private Transform scoreIcon;

    private TextMesh score;

    private TextMesh level;

    /// <summary>
    /// Private, so other code reaches the HUD only through the static methods below.
    /// </summary>
    private static UIController Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        scoreIcon = base.transform.FindChild("score_icon");
        score = base.transform.FindChild("score").GetComponent<TextMesh>();
        level = base.transform.FindChild("level").GetComponent<TextMesh>();
        Transform transform = base.transform.FindChild("effects");
        // Iterating a Transform visits its direct children only.
        foreach (Transform item in transform)
        {
            if (item.name.Equals("special") || item.name.Equals("full_energy_partical"))
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void Update()
    {
    }

    public static void UpdateScore(int value)
    {
        // scoreIcon is null until Start runs, so score updates made before then are dropped.
        if (Instance != null && Instance.scoreIcon != null)
        {
            // Fires the icon's "active" animation on every score update, even if the value is
            // unchanged.
            Instance.scoreIcon.GetComponent<Animator>().SetTrigger("active");
            Instance.score.text = value.ToString();
        }
    }

    public static void UpdateLevel(int value)
    {
        if (Instance != null && Instance.level != null)
        {
            Instance.level.text = value.ToString();
        }
    }

    /// <summary>
    /// Sets alpha 0.25 on the icon and on each direct child. A child without a SpriteRenderer is
    /// handled as a TextMesh.
    /// </summary>
    private void DisableSpecialIcon(Transform icon)
    {
        Color color = icon.GetComponent<SpriteRenderer>().color;
        color.a = 0.25f;
        icon.GetComponent<SpriteRenderer>().color = color;
        foreach (Transform item in icon)
        {
            SpriteRenderer spriteRenderer = item.GetComponent<SpriteRenderer>();
            if (spriteRenderer)
            {
                color = spriteRenderer.color;
                color.a = 0.25f;
                spriteRenderer.color = color;
            }
            else
            {
                TextMesh textMesh = item.GetComponent<TextMesh>();
                color = textMesh.color;
                color.a = 0.25f;
                textMesh.color = color;
            }
        }
    }

    /// <summary>
    /// The icon's own sprite goes to 0.75 alpha while its children go to full 1, so the backing
    /// stays slightly see-through.
    /// </summary>
    private void EnableSpecialIcon(Transform icon)
    {
        Color color = icon.GetComponent<SpriteRenderer>().color;
        color.a = 0.75f;
        icon.GetComponent<SpriteRenderer>().color = color;
        foreach (Transform item in icon)
        {
            SpriteRenderer spriteRenderer = item.GetComponent<SpriteRenderer>();
            if (spriteRenderer)
            {
                color = spriteRenderer.color;
                color.a = 1f;
                spriteRenderer.color = color;
            }
            else
            {
                TextMesh textMesh = item.GetComponent<TextMesh>();
                color = textMesh.color;
                color.a = 1f;
                textMesh.color = color;
            }
        }
    }

    /// <summary>
    /// Only FrozzenEnergy, x2 and x3 have icons, and FrozzenEnergy maps to the child named "snail".
    /// For example, x2|Energy (20) lights only the x2 icon.
    /// </summary>
    private void activeSpecialIcon(SpecialSkill specialSkill)
    {
        Transform transform = base.transform.FindChild("special_icon");
        if ((specialSkill & SpecialSkill.FrozzenEnergy) != 0)
        {
            EnableSpecialIcon(transform.FindChild("snail"));
        }
        if ((specialSkill & SpecialSkill.x2) != 0)
        {
            EnableSpecialIcon(transform.FindChild("x2"));
        }
        if ((specialSkill & SpecialSkill.x3) != 0)
        {
            EnableSpecialIcon(transform.FindChild("x3"));
        }
    }

    private void disableSpecialIcon(SpecialSkill specialSkill)
    {
        Transform transform = base.transform.FindChild("special_icon");
        if ((specialSkill & SpecialSkill.FrozzenEnergy) != 0)
        {
            DisableSpecialIcon(transform.FindChild("snail"));
        }
        if ((specialSkill & SpecialSkill.x2) != 0)
        {
            DisableSpecialIcon(transform.FindChild("x2"));
        }
        if ((specialSkill & SpecialSkill.x3) != 0)
        {
            DisableSpecialIcon(transform.FindChild("x3"));
        }
    }

    /// <summary>
    /// Dims every icon under special_icon, not just the three handled by the skill bits, and
    /// restores the same effects baseline that Start sets.
    /// </summary>
    private void _Reset()
    {
        Transform transform = base.transform.FindChild("special_icon");
        foreach (Transform item in transform)
        {
            DisableSpecialIcon(item);
        }
        Transform effects = base.transform.FindChild("effects");
        foreach (Transform effect in effects)
        {
            if (effect.name.Equals("special") || effect.name.Equals("full_energy_partical"))
            {
                effect.gameObject.SetActive(true);
            }
            else
            {
                effect.gameObject.SetActive(false);
            }
        }
    }

    public static void ActiveSpecialIcon(SpecialSkill specialSkill)
    {
        // Unity's bool conversion is also false for a destroyed instance, so calls after teardown
        // are ignored.
        if (Instance)
        {
            Instance.activeSpecialIcon(specialSkill);
            Instance.activeEffect(specialSkill);
        }
    }

    public static void DisableSpecialIcon(SpecialSkill specialSkill)
    {
        if (Instance)
        {
            Instance.disableSpecialIcon(specialSkill);
        }
    }

    public static void Reset()
    {
        if (Instance)
        {
            Instance._Reset();
        }
    }

    /// <summary>
    /// Turns effects on but never off; only _Reset switches them back. For example, x2 (4)
    /// activates the x2 effect and, since the Miss bit is clear, also plays "special" and shows
    /// "color". Miss (32) shows only "miss".
    /// </summary>
    private void activeEffect(SpecialSkill specialSkill)
    {
        Transform transform = base.transform.FindChild("effects");
        if ((specialSkill & SpecialSkill.FrozzenEnergy) != 0)
        {
            transform.FindChild("frozzen_energy").gameObject.SetActive(true);
        }
        if ((specialSkill & SpecialSkill.x2) != 0)
        {
            transform.FindChild("x2").gameObject.SetActive(true);
        }
        if ((specialSkill & SpecialSkill.x3) != 0)
        {
            transform.FindChild("x3").gameObject.SetActive(true);
        }
        if ((specialSkill & SpecialSkill.Energy) != 0)
        {
            transform.FindChild("full_energy").gameObject.SetActive(true);
            // Uses the legacy particleSystem shortcut, while the "special" effect below uses
            // GetComponent.
            transform.FindChild("full_energy_partical").particleSystem.Play();
        }
        if ((specialSkill & SpecialSkill.Miss) != 0)
        {
            transform.FindChild("miss").gameObject.SetActive(true);
        }
        if ((specialSkill & SpecialSkill.Miss) == 0)
        {
            transform.FindChild("special").GetComponent<ParticleSystem>().Play();
            transform.FindChild("color").gameObject.SetActive(true);
        }
    }
}

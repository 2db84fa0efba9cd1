/*
 * Chooses one of six sprites for the SpriteRenderer on this object, along with a damage value that
 * rises by 5 per class; class 3, for example, gives 10 + 3 × 5 = 25. Start sets the class to 2,
 * replacing any Inspector value, and Update applies it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class vaihto : MonoBehaviour
{

    public Text projectile;
    public int projectileClass;
    SpriteRenderer sr;

    public Sprite ammus1;
    public Sprite ammus2;
    public Sprite ammus3;
    public Sprite ammus4;
    public Sprite ammus5;
    public Sprite ammus6;

    public int damage;


    void Start()
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        projectileClass = 2;
        projectile = GetComponent<Text>();

    }

    void Update()
    {
        Ammluokat();

    }
    public void Ammluokat()
    {
        // Values other than 0 to 5 fall through every branch, so the sprite and damage keep
        // whatever they held before.
        if (projectileClass == 0)
        {

            sr.sprite = ammus1;
            damage = 10;

        }
        else if (projectileClass == 1)
        {

            sr.sprite = ammus2;
            damage = 15;

        }
        else if (projectileClass == 2)
        {

            sr.sprite = ammus3;
            damage = 20;
            
        }
        else if (projectileClass == 3)
        {

            sr.sprite = ammus4;
            damage = 25;
            
        }
        else if (projectileClass == 4)
        {

            sr.sprite = ammus5;
            damage = 30;
            
        }
        else if (projectileClass == 5)
        {

            sr.sprite = ammus6;
            damage = 35;
            
        }



    }
}

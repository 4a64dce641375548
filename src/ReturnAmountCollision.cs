/*
 * Handles giving change at the wallet. When a note, coin, cash slip or card is dropped on the
 * object named Wallet, the code checks the item against the amount still owed and either takes it
 * or rejects it. OnTriggerEnter2D picks a branch from the dropped object's name and calls
 * checkForReturn to update the running total in StaticVariables. Accepted items are animated into
 * the wallet with iTween, and the tray is refilled with a fresh copy while the total is still
 * short. An exact match starts DestroyAllCashAndCashSlip and HintDisable; a later slip drop sends
 * NewCustomerCome to CalculationObj. State is shared through StaticVariables, PlayerPrefs and
 * scene objects that are assigned in the Inspector or found by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every branch of OnTriggerEnter2D also needs this object's name to be Wallet, so on any other
/// object the script does nothing. The reject path tints this object's Image, and the CashSlip
/// branch disables its BoxCollider2D, so both components must be present.
/// </summary>
public class ReturnAmountCollision : MonoBehaviour
{
    /// <summary>
    /// Prefabs that are cloned to refill the tray after a drop is accepted. Each prefab's clone
    /// name must match a name tested in OnTriggerEnter2D; for example, a prefab named 1D gives
    /// 1D(Clone). ReturnAmountParent is the tray parent that most copies go under and that
    /// DestroyAllCashAndCashSlip empties.
    /// </summary>
    public GameObject Dollar1, Dollar2, Dollar5, Dollar10, Dollar20, Dollar50, Dollar100,
        Cent50, Cent25, Cent10, Cent5, Cent1, wallet, ReturnAmountParent;
   
    /// <summary>
    /// Scene objects switched on and off as the change and slip steps go forward. NoOfCustomersDone
    /// must have a Text component, and CalculationObj needs a component that handles the
    /// NewCustomerCome message.
    /// </summary>
    public GameObject CalculationObj, CashReturnHint, CashReturnHint2, CashSlipHint, CashSlipHint2, NoOfCustomersDone,popup4;
    /// <summary>
    /// CashSlip is moved by HintDisable and activated at the end of DestroyAllCashAndCashSlip. The
    /// credit objects are only switched in the CreditCard3 branch and the CashSlip2 branch.
    /// </summary>
    public GameObject CreditCardReturnHint, CreditSlipHint, CreditSlip2,CashSlip;
    void Start()
    {
       
    }


    // Update is called once per frame
    void Update()
    {

    }

    // Checks for collisions
    private void OnTriggerEnter2D(Collider2D collisionObject)
    {


        // Each branch is chosen by an exact name match, and Instantiate adds the (Clone) suffix to
        // the names it creates. The iTween.Count test skips any object that still has tweens
        // running on it.
        if (this.gameObject.name == "Wallet" && collisionObject.name == "1D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // checkForReturn adds 1 to the shared total before it returns, so the comparisons
            // below already see the new total. When it returns false, it has already undone the
            // addition.
            if (checkForReturn(1f))
            {
                // The NotMove tag and the disabled collider mark the note as used, so it cannot
                // raise a second trigger while it animates away.
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                // Parenting to the wallet first makes the islocal positions below relative to the
                // wallet, so (4, 44, 0) lands on the wallet wherever it sits.
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(4, 44, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                // The 0.5 s delay lets the 0.5 s move finish before the 1 s shrink starts, so the
                // note vanishes inside the wallet.
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));


                // Still short of the target. The dropped note is destroyed after 1 s, while its
                // shrink is still running, and a fresh one-dollar note replaces it in the tray.
                // For example, with a target of 5.00 and a new total of 4.00, this branch runs and
                // the player can drop another dollar.
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject,1f);
                    GameObject d = Instantiate(Dollar1);
                    // This copy goes under the object found by the name ReturnRupees. If Find
                    // returns null, reading .transform throws a NullReferenceException.
                    d.transform.SetParent(GameObject.Find("ReturnRupees").transform, true);
                    // SetParent keeps the world position, so these local values are what actually
                    // place the copy in its tray slot and reset its scale.
                    d.transform.localPosition = new Vector3(-207f, 111f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    // Exact match. The dropped note is not destroyed here; it stays as a
                    // zero-scaled child of the wallet. The coroutine is started by its string
                    // name, so renaming DestroyAllCashAndCashSlip only fails at runtime.
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                   

                }

            }
            else
            {
                // Overpayment. checkForReturn has already rolled the total back, so only the
                // wallet flashes red, and the note keeps its tag, its collider and its place.
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                // ChangeBackColor sets the wallet back to white after 0.5 s.
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "2D(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(2f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.transform.SetParent(this.gameObject.transform);
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(4, 44, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Dollar2);
                    // From here on, copies go under ReturnAmountParent instead of a name lookup,
                    // each at its own fixed slot.
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-132f, 108f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);

                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "5D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(5f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);

                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(4, 44, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
              
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Dollar5);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-52.0f, 110f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "10D(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(10f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(4, 44, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject,1f);
                    GameObject d = Instantiate(Dollar10);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(17.5f, 109.4f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);

                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "20D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(20f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(4, 44, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Dollar20);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(102.2f, 109.8f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "50D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(50f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                // The 50 and 100 notes are not parented to the wallet, so the islocal move to
                // (-203, 440) is relative to their current parent. The ScaleTo delay still lets
                // the 0.5 s move finish before they shrink.
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-203f, 440f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Dollar50);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-214.5f, -25.9f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                 
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "100D(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(100f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-203f, 440f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Dollar100);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(96.2f, -20.6f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }

        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "50C(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            // Cent values are added as floats. Rounding in checkForReturn keeps the total on a
            // whole-cent value; for example, 0.5 + 0.25 + 0.1 is held as 0.85 before the equality
            // test.
            if (checkForReturn(.50f))
            {
                collisionObject.tag = "NotMove";
                // Coins use a CircleCollider2D, not a BoxCollider2D. A coin prefab without one
                // makes GetComponent return null, and this line then throws.
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                // Coins are not rotated. They only slide to (0, 35) inside the wallet and then
                // shrink.
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 35f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject c = Instantiate(Cent50);
                    c.transform.SetParent(ReturnAmountParent.transform, true);
                    c.transform.localPosition = new Vector3(-17f, -52.6f, 0f);
                    c.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                 
                }


            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }


        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "25C(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(.25f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 35f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Cent25);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-96.6f, -51.6f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                   
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }


        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "10C(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(.10f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 35f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Cent10);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(27.7f, 11.9f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                 
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }


        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "5C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (checkForReturn(.05f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 35f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Cent5);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-51f, 12f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                    
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }
        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "1C(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {

            if (checkForReturn(.01f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(this.gameObject.transform);
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 35f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject d = Instantiate(Cent1);
                    d.transform.SetParent(ReturnAmountParent.transform, true);
                    d.transform.localPosition = new Vector3(-133f, 12.4f, 0f);
                    d.transform.localScale = new Vector3(1f, 1f, 1f);

                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                  
                }

            }
            else
            {
                this.gameObject.GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", this.gameObject);
            }
        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "CashSlip" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The tag is set on the CashSlip field; the object that collided under the name
            // CashSlip is the one that gets parented and animated.
            CashSlip.tag = "NotMove";
            // Turning off the wallet's own BoxCollider2D stops it from raising further trigger
            // events for notes, coins, cards or slips until it is turned on again.
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(this.gameObject.transform);
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(10f, 53f, 0f), "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            CashSlipHint.SetActive(false);
            CashSlipHint2.SetActive(false);
            // Shows CustomerDonePurchasing as it stands; nothing in this script changes that
            // counter.
            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            // SendMessage calls NewCustomerCome on every component of CalculationObj that defines
            // it. If no component does, Unity logs an error.
            CalculationObj.SendMessage("NewCustomerCome");

            

        }

        else if (this.gameObject.name == "Wallet" && collisionObject.name == "CreditCard3(Clone)"  && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Card return. No amount check runs: the card is animated in and destroyed after 1 s.
            // The step then moves to the credit slip hint instead of ending the customer.
            print("ReturnCard");
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(this.gameObject.transform);
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(0f, 49f, 0f), "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            Destroy(collisionObject.gameObject, 1f);
            CreditCardReturnHint.SetActive(false);
            // Showing CreditSlip2 together with its hint sets up the next drop, which the
            // CashSlip2 branch below handles by name if that object is named CashSlip2.
            CreditSlipHint.SetActive(true);
            CreditSlip2.SetActive(true);
        }
        else if (this.gameObject.name == "Wallet" && collisionObject.name == "CashSlip2" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            // Finishes a customer like the CashSlip branch, but leaves the wallet's collider on
            // and does not touch the cash slip hints.
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(this.gameObject.transform);
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-10f, 42f, 0f), "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            CreditSlipHint.SetActive(false);
            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            CalculationObj.SendMessage("NewCustomerCome");

        }
    }

    /// <summary>
    /// Chooses the next hint for the current category. Categories 1 to 3 each read their own
    /// BarCode key from PlayerPrefs. A value of 0, which is also what GetInt returns for a key that
    /// was never saved, shows CashSlipHint. A value of 1 shows CashSlipHint2 and moves the cash
    /// slip. Any other category or stored value changes nothing.
    /// </summary>
    void HintDisable()
    {

        if (StaticVariables.CatergorySelect == 1)
        {
            if (PlayerPrefs.GetInt("BarCode1") == 0)
            {
                CashReturnHint.SetActive(false);
                CashSlipHint.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("BarCode1") == 1)
            {
                CashSlipHint2.SetActive(true);
                CashReturnHint2.SetActive(false);
                // Find runs on every call, so an active object named BottomLeft must exist in the
                // scene. The local position (286, -200) is then measured from it.
                CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
                CashSlip.transform.localPosition = new Vector2(286f, -200f);
            }
        }
        else if (StaticVariables.CatergorySelect == 2)
        {
            if (PlayerPrefs.GetInt("BarCode2") == 0)
            {
                CashReturnHint.SetActive(false);
                CashSlipHint.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("BarCode2") == 1)
            {
                CashSlipHint2.SetActive(true);
                CashReturnHint2.SetActive(false);
                CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
                CashSlip.transform.localPosition = new Vector2(286f, -200f);
            }

        }
        else if (StaticVariables.CatergorySelect == 3)
        {
            if (PlayerPrefs.GetInt("BarCode3") == 0)
            {
                CashReturnHint.SetActive(false);
                CashSlipHint.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("BarCode3") == 1)
            {
                CashSlipHint2.SetActive(true);
                CashReturnHint2.SetActive(false);
                CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
                CashSlip.transform.localPosition = new Vector2(286f, -200f);
            }

        }
    }

    // Changes background color when return amount is not valid
    IEnumerator ChangeBackColor(GameObject obj)
    {
        // Keeps the red tint visible for half a second before restoring full white.
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }
    /// <summary>
    /// Adds ReturnSelect to the shared total and keeps it only if the total does not go above
    /// ReturnAmout; it returns true for both equal and below. Example: target 7.35 and total 7.25.
    /// Adding 0.10 gives 7.35 and returns true. Adding 0.25 gives 7.50, which is undone back to
    /// 7.25, and it returns false. Because the total changes as a side effect, callers must call
    /// this exactly once per drop.
    /// </summary>
    bool checkForReturn(float ReturnSelect)
    {
        StaticVariables.AmountCalculationForCustomer += ReturnSelect;
        // Rounding to two decimals after every addition stops float error from piling up across
        // many coin drops, which the exact == comparison below depends on.
        StaticVariables.AmountCalculationForCustomer = (float)System.Math.Round(StaticVariables.AmountCalculationForCustomer, 2);
        print("Amount Cal:  " + StaticVariables.AmountCalculationForCustomer + "REturn: " + ReturnSelect);
        if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
        {
            
            return true;
        }
        else if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
        {
     
            return true;
        }
        else
        {
            // Subtracting and rounding again puts the total back to its earlier cent value, so a
            // rejected drop leaves the total unchanged.
            StaticVariables.AmountCalculationForCustomer -= ReturnSelect;
            StaticVariables.AmountCalculationForCustomer = (float)System.Math.Round(StaticVariables.AmountCalculationForCustomer, 2);
         
            return false;
        }
    }

    /// <summary>
    /// Runs once the total matches. After short pauses it clears the tray, shrinks the cash box for
    /// cash payments, and then shows the cash slip. HintDisable runs right after this coroutine
    /// reaches its first yield, so any move of CashSlip to BottomLeft has already happened by the
    /// time the slip is activated.
    /// </summary>
    IEnumerator DestroyAllCashAndCashSlip() 
    {
       
        // Waits 0.3 s before clearing, so the tray stays visible for a moment after the final
        // drop.
        yield return new WaitForSeconds(0.3f);
        // Destroy only takes effect at the end of the frame, so childCount stays the same during
        // this loop and each child is reached by its index.
        for (int i = 0; i < ReturnAmountParent.transform.childCount; i++) {
           
            Destroy(ReturnAmountParent.transform.GetChild(i).gameObject);
          
        }
        yield return new WaitForSeconds(0.2f);
        // Only payment type 1 shrinks the object named CashBox. Find must locate it active, or the
        // call fails with a null reference.
        if (StaticVariables.PaymentType == 1)
        {
            iTween.ScaleTo(GameObject.Find("CashBox").gameObject, iTween.Hash("time", .5f, "scale", Vector3.zero));

        }
        yield return new WaitForSeconds(0.2f);
        // Activating the slip last makes it available to drop on the wallet, where the CashSlip
        // branch of OnTriggerEnter2D ends the customer.
        CashSlip.SetActive(true);
      
    }
}

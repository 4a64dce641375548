/*
 * Accepts banknotes and payment devices dropped onto named slots and drives the checkout sequence
 * that follows. Each slot compares its own object name with the colliding object's name. A cash
 * match adds the face value to StaticVariables.CustomerAmountCount, moves the note under
 * CustomerCollection and tweens it into place. CheckCustomerAmountGiven then starts ReturnCash
 * once that total equals StaticVariables.CustomerHaveRupees. Card and NFC matches instead run
 * timed coroutines that reveal the calculator or play a cash animation and ask CalculationObj for
 * a new customer. Tagging a matched object NotMove stops ItemsDrag from picking it up again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;

public class CustomerAmountCollision : MonoBehaviour
{
    /// <summary>
    /// Scene references set in the Inspector: the denomination prefabs that ReturnCash clones, the
    /// hint objects switched on and off as steps finish, and the UI text objects that receive
    /// amounts and the count of finished customers.
    /// </summary>
    public GameObject Dollar1, Dollar2, Dollar5, Dollar10, Dollar20, Dollar50,
        Dollar100, Cent50, Cent25, Cent10, Cent5, Cent1, ReturnAmountParent, CashCollectHint,
        CashReturnHint, atmCalculator, CalculationObj, ReturnTextObj, ReturnBarText, CashCollectHint2,
        CashReturnHint2, CreditCardHint, nfcMobileHint, NoOfCustomersDone, ReturnTextCal, ReturnTextCalShow,
        Cash1, Cash2, creditCard2, CashSlipHint, CashSlipHint2, popup4, CashSlip;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only the first branch whose slot name and object name both match runs for a contact. The
    /// iTween.Count check skips objects that are still being tweened. A note sliding back to its
    /// start after a missed drop therefore does not score when it passes over a slot.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        if (this.gameObject.name == "50Dollar" && collisionObject.name == "50" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // NotMove makes ItemsDrag's Drag and EndDrag ignore this note, so it stays where this
            // tween puts it instead of returning to its drag start. For example, dropping a 20
            // note on 20Dollar adds 20 to the count and fixes the note in place.
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 50;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            // The target is local to CustomerCollection because the note was just moved under it,
            // and each denomination has its own fixed spot there.
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-167, -46.4f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "20Dollar" && collisionObject.name == "20" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 20;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(150.5f, 90), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "10Dollar" && collisionObject.name == "10" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 10;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(64.3f, 87), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "5Dollar" && collisionObject.name == "5" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 5;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-4.5f, 90), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "2Dollar" && collisionObject.name == "2" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            StaticVariables.CustomerAmountCount += 2;
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-84.7f, 89.3f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "1Dollar" && collisionObject.name == "1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 1;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-158, 90), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (this.gameObject.name == "ATMScannerMachine" && collisionObject.name == "CreditCard" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            CreditCardHint.SetActive(false);
            collisionObject.gameObject.SetActive(false);
            this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Child 0 is reset to its start point each time, so its 0.5 s slide down to (-55, 25)
            // after a 1 s delay plays from the same place on every card payment.
            this.gameObject.transform.GetChild(0).gameObject.transform.localPosition = new Vector3(-55, 40, 0);
            iTween.MoveTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("delay", 1f, "position", new Vector3(-55, 25), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            // The coroutine is started by its name as a string, so CreditCardAnimation must keep
            // that exact name. The hidden card is passed in so it can be restyled.
            StartCoroutine("CreditCardAnimation", collisionObject.gameObject);
        }
        else if (this.gameObject.name == "NFCMAchine" && collisionObject.name == "NFCMobile" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            // The phone is parented to the reader so that the local-space tween in NFCAnimation is
            // measured from the reader.
            collisionObject.transform.SetParent(this.gameObject.transform);
            nfcMobileHint.SetActive(false);
            StartCoroutine("NFCAnimation", collisionObject.gameObject);
        }
    }

    /// <summary>
    /// Only exact equality starts ReturnCash. A running total that steps past CustomerHaveRupees
    /// without landing on it starts nothing. After the coroutine starts, the count is reset to 0,
    /// ready for the next customer.
    /// </summary>
    void CheckCustomerAmountGiven()
    {
        print("CustomerAmountCount" + StaticVariables.CustomerAmountCount + "          CustomerHave" + StaticVariables.CustomerHaveRupees);
        if (StaticVariables.CustomerHaveRupees == StaticVariables.CustomerAmountCount)
        {
            StartCoroutine("ReturnCash");
            CashCollectHint.SetActive(false);
            CashCollectHint2.SetActive(false);
            StaticVariables.CustomerAmountCount = 0;
        }
    }

    /// <summary>
    /// Runs after a card is accepted. After 0.1 s the hidden card is shrunk to 0.3 scale, placed at
    /// (-4.9, 27.5), turned to -80 degrees (-180 + 100) and has its NotMove tag cleared. Two
    /// seconds later the ATM calculator appears.
    /// </summary>
    IEnumerator CreditCardAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        obj.transform.localScale = new Vector2(0.3f, 0.3f);
        obj.transform.localPosition = new Vector2(-4.9f, 27.5f);
        obj.transform.localRotation = Quaternion.Euler(0, 0, -180 + 100);
        obj.tag = "Untagged";
        yield return new WaitForSeconds(2f);
        atmCalculator.SetActive(true);
    }

    /// <summary>
    /// Timeline for an NFC payment: at 0.1 s the phone slides onto the reader. One second later
    /// both cash sprites appear and slide to (-70, 720), 0.5 s apart. After 2.5 s more they are
    /// hidden and reset to (10, 87) for the next run, and the phone is hidden and returned under
    /// GameObject 1.
    /// </summary>
    IEnumerator NFCAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-4.9f, 27.5f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        Cash1.SetActive(true);
        Cash2.SetActive(true);
        iTween.MoveTo(Cash1.gameObject, iTween.Hash("position", new Vector3(-70, 720), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Cash2.gameObject, iTween.Hash("position", new Vector3(-70, 720), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.5f);
        Cash1.SetActive(false);
        Cash2.SetActive(false);
        Cash1.transform.localPosition = new Vector2(10, 87);
        Cash2.transform.localPosition = new Vector2(10, 87);
        obj.SetActive(false);
        obj.transform.SetParent(GameObject.Find("GameObject 1").transform);
        obj.transform.localPosition = new Vector2(50, 25);
        // Clearing the tag after the phone is returned lets ItemsDrag pick it up again for a later
        // customer.
        obj.tag = "Untagged";
        yield return new WaitForSeconds(0.5f);
        NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
        // SendMessage finds NewCustomerCome by name at run time, so a component on CalculationObj
        // must define a method with that name.
        CalculationObj.SendMessage("NewCustomerCome");
    }

    /// <summary>
    /// Swaps the cash-return hint for a cash-slip hint for the selected category, 1 to 3. A stored
    /// BarCodeN of 0 switches the first hint set. A value of 1 switches the second set and moves
    /// CashSlip under BottomLeft at (286, -200). Any other category or stored value changes
    /// nothing.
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
                CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
                CashSlip.transform.localPosition = new Vector2(286, -200);
            }
        }
        if (StaticVariables.CatergorySelect == 2)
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
                CashSlip.transform.localPosition = new Vector2(286, -200);
            }
        }
        if (StaticVariables.CatergorySelect == 3)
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
                CashSlip.transform.localPosition = new Vector2(286, -200);
            }
        }
    }

    /// <summary>
    /// After 0.2 s, a ReturnAmout of zero means the payment was exact and no change is due. Any
    /// other value shows the hints chosen by CatergorySelect and the stored BarCodeN value, opens
    /// popup4 and lays out one clone of each denomination for the player to give change.
    /// </summary>
    IEnumerator ReturnCash()
    {
        yield return new WaitForSeconds(0.2f);
        if (StaticVariables.ReturnAmout == 0)
        {
            if (StaticVariables.PaymentType == 1)
            {
                // Only PaymentType 1 shrinks the CashBox away; other payment types go straight to
                // showing the slip.
                iTween.ScaleTo(GameObject.Find("CashBox").gameObject, iTween.Hash("time", 0.5f, "scale", Vector3.zero));
            }

            yield return new WaitForSeconds(0.2f);
            // Scale is set back to 1 before the slip is shown, so it appears at full size whatever
            // scale it was left at.
            CashSlip.transform.localScale = new Vector2(1, 1);
            CashSlip.SetActive(true);
            ReturnTextCal.SetActive(true);
            ReturnTextCalShow.SetActive(true);
        }
        else
        {
            if (StaticVariables.CatergorySelect == 1)
            {
                if (PlayerPrefs.GetInt("BarCode1") == 0)
                {
                    CashReturnHint.SetActive(true);
                    ReturnTextCal.SetActive(true);
                    ReturnTextCalShow.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("BarCode1") == 1)
                {
                    CashCollectHint2.SetActive(false);
                    CashReturnHint2.SetActive(true);
                    ReturnBarText.SetActive(true);
                    ReturnTextObj.SetActive(true);
                    // The amount is written into ReturnTextObj only in the BarCodeN == 1 case; the
                    // 0 case shows the calculation text objects instead.
                    ReturnTextObj.GetComponent<Text>().text = StaticVariables.ReturnAmout.ToString();
                }
            }
            if (StaticVariables.CatergorySelect == 2)
            {
                if (PlayerPrefs.GetInt("BarCode2") == 0)
                {
                    CashReturnHint.SetActive(true);
                    ReturnTextCal.SetActive(true);
                    ReturnTextCalShow.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("BarCode2") == 1)
                {
                    CashCollectHint2.SetActive(false);
                    CashReturnHint2.SetActive(true);
                    ReturnBarText.SetActive(true);
                    ReturnTextObj.SetActive(true);
                    ReturnTextObj.GetComponent<Text>().text = StaticVariables.ReturnAmout.ToString();
                }
            }
            if (StaticVariables.CatergorySelect == 3)
            {
                if (PlayerPrefs.GetInt("BarCode3") == 0)
                {
                    CashReturnHint.SetActive(true);
                    ReturnTextCal.SetActive(true);
                    ReturnTextCalShow.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("BarCode3") == 1)
                {
                    CashCollectHint2.SetActive(false);
                    CashReturnHint2.SetActive(true);
                    ReturnBarText.SetActive(true);
                    ReturnTextObj.SetActive(true);
                    ReturnTextObj.GetComponent<Text>().text = StaticVariables.ReturnAmout.ToString();
                }
            }
            // Twelve clones are made each time this branch runs, one for each denomination from 1
            // cent to 100 dollars. Their local positions form a fixed tray layout.
            popup4.SetActive(true);
            GameObject D1 = Instantiate(Dollar1);
            // This first clone goes under the object found by the name ReturnRupees, while the
            // other eleven go under ReturnAmountParent.
            D1.transform.SetParent(GameObject.Find("ReturnRupees").transform, true);
            D1.transform.localPosition = new Vector3(-207, 111, 0);
            // Scale is forced to 1 after reparenting because keeping the world position can leave
            // a scale that offsets the parent's own scale. The clones below follow the same steps.
            D1.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D2 = Instantiate(Dollar2);
            D2.transform.SetParent(ReturnAmountParent.transform, true);
            D2.transform.localPosition = new Vector3(-132, 108, 0);
            D2.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D5 = Instantiate(Dollar5);
            D5.transform.SetParent(ReturnAmountParent.transform, true);
            D5.transform.localPosition = new Vector3(-52, 110, 0);
            D5.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D10 = Instantiate(Dollar10);
            D10.transform.SetParent(ReturnAmountParent.transform, true);
            D10.transform.localPosition = new Vector3(17.5f, 109.4f, 0);
            D10.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D20 = Instantiate(Dollar20);
            D20.transform.SetParent(ReturnAmountParent.transform, true);
            D20.transform.localPosition = new Vector3(102.2f, 109.8f, 0);
            D20.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D50 = Instantiate(Dollar50);
            D50.transform.SetParent(ReturnAmountParent.transform, true);
            D50.transform.localPosition = new Vector3(-214.5f, -25.9f, 0);
            D50.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject D100 = Instantiate(Dollar100);
            D100.transform.SetParent(ReturnAmountParent.transform, true);
            D100.transform.localPosition = new Vector3(96.2f, -20.6f, 0);
            D100.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject C50 = Instantiate(Cent50);
            C50.transform.SetParent(ReturnAmountParent.transform, true);
            C50.transform.localPosition = new Vector3(-17, -52.6f, 0);
            C50.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject C25 = Instantiate(Cent25);
            C25.transform.SetParent(ReturnAmountParent.transform, true);
            C25.transform.localPosition = new Vector3(-96.6f, -51.6f, 0);
            C25.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject C10 = Instantiate(Cent10);
            C10.transform.SetParent(ReturnAmountParent.transform, true);
            C10.transform.localPosition = new Vector3(27.7f, 11.9f, 0);
            C10.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject C5 = Instantiate(Cent5);
            C5.transform.SetParent(ReturnAmountParent.transform, true);
            C5.transform.localPosition = new Vector3(-51f, 12f, 0);
            C5.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject C1 = Instantiate(Cent1);
            C1.transform.SetParent(ReturnAmountParent.transform, true);
            C1.transform.localPosition = new Vector3(-133f, 12.4f, 0);
            C1.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}

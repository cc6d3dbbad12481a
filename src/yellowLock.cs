using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class yellowLock : MonoBehaviour
{
    public GameObject _hide,_hide1,_hide2,_hide6;//hide
    public typeLock type;//kiểm tra loại lock
    public Sprite[] _lock;//sprite mo khoa
    public GameObject[] _object;
    public Image _spri;
    void Start()
    {
        _hide = GameObject.Find("hide");
        _hide1 = GameObject.Find("hide1");
        _hide2 = GameObject.Find("hide2");
        _hide6 = GameObject.Find("hide6");
    }
    public enum typeLock//các loại lock trong game
    {
        makeCubDownEnd1,
        makeCubDownLv2,//tách cũi bay xuống lv2
        makeCupUpLv3,//tách cũi bay lên lv3
        makeCubUpLv4,
        makeCupUpLv5,//tách cũi bay lên lv5
        makeCupMoveRightLv6,
        activeShoot,//súng bắn 1 hướng
        activeShootLoop,
        activeStoneSphere
    }
    public void _eventLock()//sự kiện mở
    {
        switch (type)//switch triggle
        {
            case typeLock.activeShoot://sự kiện khi khóa súng bắn 1 chiều
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    if(_hide.activeInHierarchy && _hide1.activeInHierarchy){
                        _hide.SetActive(false);//tách cũi ra
                        _hide1.SetActive(false);//tách cũi ra
                }
                else
                {
                    return;
                }
                }
                if(SceneManager.GetActiveScene().buildIndex==7){
                    if(_hide6.activeInHierarchy){
                    _hide6.SetActive(false);//tách cũi ra
                }
                else
                {
                    return;
                }
                }               
                  GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                  GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                  GameManager.instance.checkUSungShoot=true;//check bắn súng
                  break;
                   
            case typeLock.makeCubDownEnd1:
                GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                _object[0].GetComponent<Rigidbody2D>().gravityScale=0.5f;//tạo trọng lực cũi mất đi lớn hơn 0 
                GameManager.instance.checkWinAfterCubDown=true;//kiểm tra vẫn win ngay cả khi cũi bay mất
                break;
            case typeLock.makeCubDownLv2:
                GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                _object[0].GetComponent<Rigidbody2D>().gravityScale=0.5f;//tạo trọng lực cũi mất đi lớn hơn 0 
                break;
            case typeLock.makeCupUpLv3:
                GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                StartCoroutine(cupUp(1.5f));//tách cũi ra
                break;
            case typeLock.activeStoneSphere:
                GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                _object[0].SetActive(true);//bật hòn đá lên
                break;
            case typeLock.makeCubUpLv4:
                GetComponent<SpriteRenderer>().sprite=_lock[1];
                StartCoroutine(cupUpLv4());
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                break;
            case typeLock.makeCupUpLv5:
                GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                StartCoroutine(cupUp(2f));//tách cũi ra
                break;
            case typeLock.activeShootLoop:
                GameManager.instance.checkUSungShootLoop=!GameManager.instance.checkUSungShootLoop;
                if(PlayerPrefs.GetInt("loop")==0){
                    GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                    if(_hide2.activeInHierarchy){
                        _hide2.SetActive(false);
                    }
                    PlayerPrefs.SetInt("loop",1);
                }
                else if(PlayerPrefs.GetInt("loop")==1){
                    GetComponent<SpriteRenderer>().sprite=_lock[0];//đổi sprite của khóa 
                    if(!_hide2.activeInHierarchy){
                        _hide2.SetActive(true);
                    }
                    PlayerPrefs.SetInt("loop",0);
                }
                break;
            case typeLock.makeCupMoveRightLv6:
                    if(GameManager.instance.checkCupMoveRight){
                         GetComponent<SpriteRenderer>().sprite=_lock[1];//đổi sprite của khóa 
                        GetComponent<BoxCollider2D>().enabled=false;//disable coll cái khóa 
                        StartCoroutine(cupMoveRight(0.5f));
                    }
                    break;
        }
    }
    IEnumerator cupMoveRight(float timeMove){
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.right*1f;
        yield return new WaitForSeconds(timeMove);
        GameManager.instance.checkCupMoveRight=false;
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.zero;
    }
    IEnumerator cupUp(float timeUp){
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.up*1f;
        yield return new WaitForSeconds(timeUp);
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.zero;
    }
    IEnumerator cupUpLv4(){
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.up*1f;
        yield return new WaitUntil(()=> _object[0].transform.position.y >=0f);
        _object[0].GetComponent<Rigidbody2D>().velocity= Vector2.zero;
    }
}

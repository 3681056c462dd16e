/*
 * Area 11 covers the door wall and its keypad. 11-00 shows the locked door, 11-01 the door that
 * leads to "14", and TScreen_11_02 runs a four-digit keypad. Digit clicks fill Pass_Num_Ary and
 * the matching PassNum sprites, and Enter checks the entry together with
 * TGameData.Instance.Show_Chamber_Door_Password. FInput_State selects the mode: 0 is input, 1 is
 * fault and 2 is accessed. FDisplay_Time counts down the result display before Update resets the
 * input or calls Open_Chamber_Door.
 */
using UnityEngine;

public class TScreen_11_00	: TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Left_Button"	: TScreens.Instance.Open( "10"	);		break;
        case "Right_Button"	: TScreens.Instance.Open( "01"	);		break;
        // Here the door only plays the locked sound; in 11-01 the same click opens "14".
        case "Door"		: TScreens.Instance.PlaySound_Door_Locked( );		break;
        case "PassWord_Pad"	: TScreens.Instance.Open( "11-02" );	break;
        }
    }
}

public class TScreen_11_01	: TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Left_Button"	: TScreens.Instance.Open( "10" );		break;
        case "Right_Button"	: TScreens.Instance.Open( "01" );		break;
        case "Door"		: TScreens.Instance.Open( "14" );		break;
        }
    }
}

public class TScreen_11_02	: TScreen_Base
{
    private SpriteRenderer	Accessed;
    private SpriteRenderer	Fault;
    private SpriteRenderer	PassNum_0;
    private SpriteRenderer	PassNum_1;
    private SpriteRenderer	PassNum_2;
    private SpriteRenderer	PassNum_3;
    public Sprite[]		Num_Sprite_ary;
    /// <summary>
    /// This holds the digits entered so far, with -1 for an empty slot. FInput_Idx is the next slot
    /// to fill, from 0 to 4, where 4 means all slots are full.
    /// </summary>
    private int[]		Pass_Num_Ary	= new int[ 4 ];
    private int		FInput_State;
    private int		FInput_Idx;
    
    /// <summary>
    /// This holds the seconds left on the result display. Update clamps it at 0, and digit input is
    /// refused while it is above 0.
    /// </summary>
    private float		FDisplay_Time;

    private void Awake( )
    {
        Accessed		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject ,"Accessed"				, true );
        Fault			= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "Fault"				, true );
        PassNum_0		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "PassNum_0"			, true );
        PassNum_1		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "PassNum_1"			, true );
        PassNum_2		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "PassNum_2"			, true );
        PassNum_3		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "PassNum_3"			, true );
    }

    private void Start( )
    {
        Accessed.gameObject.SetActive( false );
        Fault.gameObject.SetActive( false );
        PassNum_0.gameObject.SetActive( false );
        PassNum_1.gameObject.SetActive( false );
        PassNum_2.gameObject.SetActive( false );
        PassNum_3.gameObject.SetActive( false );
    }

    protected override void Update( )
    {
        base.Update( );
        
        if( FDisplay_Time > 0 )
        {
            FDisplay_Time -= Time.deltaTime;
            if( FDisplay_Time < 0 ){	FDisplay_Time	= 0;	}
        }
        
        // FCount is the hundredths within the current second, from 0 to 99. At Time.time 12.15 it
        // is 15, so anything tied to FCount > 20 is hidden for 0.21 s of each second, which makes
        // it blink.
        int FCount		= (int)( Time.time * 100 ) % 100;
        if( FInput_State == 0 )
        {
            // Only the slot at FInput_Idx blinks. Once FInput_Idx reaches 4, no slot matches and
            // all four stay visible.
            if( FInput_Idx == 0 ){	PassNum_0.gameObject.SetActive( FCount > 20 );	}
            else			{	PassNum_0.gameObject.SetActive( true );		}
            if( FInput_Idx == 1 ){	PassNum_1.gameObject.SetActive( FCount > 20 );	}
            else			{	PassNum_1.gameObject.SetActive( true );		}
            if( FInput_Idx == 2 ){	PassNum_2.gameObject.SetActive( FCount > 20 );	}
            else			{	PassNum_2.gameObject.SetActive( true );		}
            if( FInput_Idx == 3 ){	PassNum_3.gameObject.SetActive( FCount > 20 );	}
            else			{	PassNum_3.gameObject.SetActive( true );		}
        }
        else if( FInput_State == 1 ){
            Fault.gameObject.SetActive( FCount > 20 );
            // When the three-second fault display runs out, Display_Input clears the entry and
            // returns to state 0.
            if( FDisplay_Time == 0 )
            {
                Display_Input( );
            }
        }
        else if( FInput_State == 2 ){
            Accessed.gameObject.SetActive( FCount > 20 );
            // If the timer is already 0 when Show's callback enters state 2, Open_Chamber_Door is
            // called on the next Update.
            if( FDisplay_Time == 0 )
            {
                TScreens.Instance.Open_Chamber_Door( );
            }
        }
    }
        
    public void	Show( )
    {
        FShow_CallBack	= delegate{
            // Chamber_Door 1 skips input and shows the accessed state. Any other value starts a
            // fresh entry.
            if( TGameData.Instance.Chamber_Door == 1 ){	Display_Accessed( );	}
            else					{	Display_Input( );	}
        };
    }
    
    private void Display_Accessed( )
    {
        Accessed.gameObject.SetActive( true );
        Fault.gameObject.SetActive( false );
        
        PassNum_0.gameObject.SetActive( false );
        PassNum_1.gameObject.SetActive( false );
        PassNum_2.gameObject.SetActive( false );
        PassNum_3.gameObject.SetActive( false );
        
        FInput_State	= 2;
    }
    
    private void Display_Input( )
    {
        FDisplay_Time		= 0;
        FInput_State		= 0;
        FInput_Idx		= 0;
        Pass_Num_Ary[ 0 ]	= -1;
        Pass_Num_Ary[ 1 ]	= -1;
        Pass_Num_Ary[ 2 ]	= -1;
        Pass_Num_Ary[ 3 ]	= -1;
        
        Accessed.gameObject.SetActive( false );
        Fault.gameObject.SetActive( false );
        
        // Index 10 of Num_Sprite_ary is shown in empty slots, while indices 0 to 9 are the digits.
        // The array therefore needs at least 11 sprites.
        PassNum_0.sprite	= Num_Sprite_ary[ 10 ];
        PassNum_1.sprite	= Num_Sprite_ary[ 10 ];
        PassNum_2.sprite	= Num_Sprite_ary[ 10 ];
        PassNum_3.sprite	= Num_Sprite_ary[ 10 ];
        
        PassNum_0.gameObject.SetActive( true );
        PassNum_1.gameObject.SetActive( true );
        PassNum_2.gameObject.SetActive( true );
        PassNum_3.gameObject.SetActive( true );
    }

    private void Display_Fault( )
    {
        Accessed.gameObject.SetActive( false );
        Fault.gameObject.SetActive( true );
        
        PassNum_0.gameObject.SetActive( false );
        PassNum_1.gameObject.SetActive( false );
        PassNum_2.gameObject.SetActive( false );
        PassNum_3.gameObject.SetActive( false );
        
        FInput_State	= 1;
        
        // While this is above 0, digit clicks only play the error sound.
        FDisplay_Time	= 3;
    }

    protected override void OnClick_Item( string _name )
    {
        int FNum	= -1;
        
        switch( _name ){
        // Leaving is refused in state 2, so Down cannot close the accessed display.
        case "Down_Button"	: if( FInput_State != 2 ){	TScreens.Instance.Open( "11" );	}	break;
        case "Num_0_Button"	: FNum = 0;	break;
        case "Num_1_Button"	: FNum = 1;	break;
        case "Num_2_Button"	: FNum = 2;	break;
        case "Num_3_Button"	: FNum = 3;	break;
        case "Num_4_Button"	: FNum = 4;	break;
        case "Num_5_Button"	: FNum = 5;	break;
        case "Num_6_Button"	: FNum = 6;	break;
        case "Num_7_Button"	: FNum = 7;	break;
        case "Num_8_Button"	: FNum = 8;	break;
        case "Num_9_Button"	: FNum = 9;	break;
        case "Enter_Button"	: 
            // Unfilled slots hold -1, so Enter after only three digits fails. The digits 9, 5, 2,
            // 7 pass only while Show_Chamber_Door_Password is 1.
            if( Pass_Num_Ary[ 0 ] == 9 && Pass_Num_Ary[ 1 ] == 5 && Pass_Num_Ary[ 2 ] == 2 && Pass_Num_Ary[ 3 ] == 7 && TGameData.Instance.Show_Chamber_Door_Password == 1 )
            {
                TScreens.Instance.PlaySound_Accessed( );
                
                // This is set before Display_Accessed, so the accessed lamp blinks for three
                // seconds before Update calls Open_Chamber_Door.
                FDisplay_Time	= 3;
                Display_Accessed( );
            }
            else
            {
                TScreens.Instance.PlaySound_Error( );
                
                Display_Fault( );
            }
            
            break;
        }
        
        Debug.Log( FNum + ":" + FInput_Idx +":"+FDisplay_Time);
        
        if( FNum >= 0 )
        {
            if( FDisplay_Time == 0 )
            {
                // A fifth digit after all four slots are filled counts as a wrong entry and shows
                // the fault display.
                if( FInput_Idx < 4 )
                {
                    Pass_Num_Ary[ FInput_Idx ]	= FNum;
                    switch( FInput_Idx ){
                    case 0	: PassNum_0.sprite	= Num_Sprite_ary[ FNum ]; break;
                    case 1	: PassNum_1.sprite	= Num_Sprite_ary[ FNum ]; break;
                    case 2	: PassNum_2.sprite	= Num_Sprite_ary[ FNum ]; break;
                    case 3	: PassNum_3.sprite	= Num_Sprite_ary[ FNum ]; break;
                    }
                    
                    FInput_Idx++;
                    
                    TScreens.Instance.PlaySound_Click_Password_Button( );
                }
                else
                {
                    Display_Fault( );
                    TScreens.Instance.PlaySound_Fault( );
                }
            }
            else
            {
                TScreens.Instance.PlaySound_Error( ); // The button was blocked!
            }
        }
    }
}

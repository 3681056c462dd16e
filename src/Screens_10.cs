/*
 * Area 10 screens route clicks through TScreens.Instance. The room view 10-00 turns to "09" and
 * "11", opens the aquarium close-up, and picks one of two plant close-ups from
 * TGameData.Instance.Coin_Item. The close-ups pass fish food, coin and key clicks on to TScreens
 * methods that hold the actual item logic.
 */
using UnityEngine;

public class TScreen_10_00	: TScreen_Base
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
        case "Left_Button"	: TScreens.Instance.Open( "09"		);	break;
        case "Right_Button"	: TScreens.Instance.Open( "11"		);	break;
        // Coin_Item 0 leads to 10-01, which offers the coin; any other value shows 10-02, which
        // has only Down. TScreen_07_02 later requires Coin_Item to equal 2.
        case "Plants"		: if( TGameData.Instance.Coin_Item == 0 ){	TScreens.Instance.Open( "10-01"	); }
        			  else					{	TScreens.Instance.Open( "10-02"	); }
        		  break;
        case "Aquarium"		: TScreens.Instance.Open( "10-03"	);	break;
        }
    }
}

public class TScreen_10_01	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "10"	);	break;
        case "Coin"		: TScreens.Instance.Get_Coin_Item( );	break;
        }
    }
}

public class TScreen_10_02	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "10"	);	break;
        }
    }
}

public class TScreen_10_03	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "10"	);	break;
        // 10-03 uses the fish food, while 10-04 searches for it. Both keep Down to "10".
        case "Fish_Food"	: TScreens.Instance.Used_Fish_Food( );	break;
        }
    }
}

public class TScreen_10_04	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "10"	);	break;
        case "Fish_Food"	: TScreens.Instance.Search_Fish_Food( );	break;
        }
    }
}

public class TScreen_10_05	: TScreen_Base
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
        // Key is the only name handled here, so OnClick_Item gives 10-05 no Down route back.
        case "Key"		: TScreens.Instance.Get_Key( );	break;
        }
    }
}

public class TScreen_10_06	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "10"	);		break;
        }
    }
}

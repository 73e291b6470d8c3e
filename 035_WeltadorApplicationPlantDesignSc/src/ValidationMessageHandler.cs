/*
 * Declares the callback signature that receives validation message event data.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public delegate void ValidationMessageHandler(object sender, ValidationMessageEventArgs e);
    }

/*
 * Declares the callback signature that receives validation progress event data.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public delegate void ValidationProgressHandler(object sender, ValidationProgressEventArgs e);
 }

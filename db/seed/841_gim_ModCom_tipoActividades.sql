-- The commercial module's activity types (gim_ModCom_tipoActividades), master data that no page of the program writes
-- (Empleado_ModComTiposActiv holds class-schedule code): a message template's type is one of them
-- (ModComPlantillasMsg: 3 an e-mail written in the editor, 4 a text message of at most 160 characters, 5 a WhatsApp
-- message, the three types its save reads), the activity pages offer them, leaving out the one named exactly
-- "Whatsapp", and the notifications page lists a gym's templates of a type by UniqueCodeNotification, taken as the
-- type's own code.
INSERT INTO dbo.gim_ModCom_tipoActividades (ModCom_tiac_codigo, ModCom_tiac_descripcion, ModCom_tiac_modificado, bool_modificado_replica, UniqueCodeNotification) VALUES (3, 'Correo electrónico', 1, 1, 3);
INSERT INTO dbo.gim_ModCom_tipoActividades (ModCom_tiac_codigo, ModCom_tiac_descripcion, ModCom_tiac_modificado, bool_modificado_replica, UniqueCodeNotification) VALUES (4, 'Mensaje de texto', 1, 1, 4);
INSERT INTO dbo.gim_ModCom_tipoActividades (ModCom_tiac_codigo, ModCom_tiac_descripcion, ModCom_tiac_modificado, bool_modificado_replica, UniqueCodeNotification) VALUES (5, 'Whatsapp', 1, 1, 5);
GO
